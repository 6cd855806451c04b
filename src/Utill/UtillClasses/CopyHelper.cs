/*
 * Deep-copies an object by serializing it with DataContractSerializer into memory and reading the
 * copy back.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using PatientPortalMobileApp.Utilities.UtilityClasses;

namespace PatientPortalMobileApp.Utill.UtillClasses
{
    public class CopyHelper
    {
        public static T DeepCopy<T>(T other)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // Uses the runtime type so derived types are copied whole;
                    // PreserveObjectReferences keeps shared references and cycles intact.
                    DataContractSerializer serializer = new DataContractSerializer(other.GetType(), new DataContractSerializerSettings { PreserveObjectReferences = true });
                    serializer.WriteObject(ms, other);
                    ms.Position = 0;
                    return (T)serializer.ReadObject(ms);
                }
            }
            catch(Exception ex)
            {
                // Any failure, including a null argument reaching GetType, yields default(T).
                LoggerUtility.LogErrorMessage(ex);
            }
            return default(T);
        }
    }
}
