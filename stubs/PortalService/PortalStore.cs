// Stand-in for the portal web service and its generated SOAP proxies: the one in-memory store
// every endpoint works on, filled at first use from the seed files beside this one.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using PatientPortalMobileApp.Droid.AppointmentsReference;
using PatientPortalMobileApp.Droid.MessagesReference;
using PatientPortalMobileApp.Droid.PortalTickerReference;
using PatientPortalMobileApp.Droid.SettingsReference;

namespace PortalService
{
    public static partial class PortalStore
    {
        public static readonly object Sync = new object();

        /// <summary>
        /// The phone stand-in: (phone number, message text) of every SMS the portal sends.
        /// </summary>
        public static event Action<string, string> SmsSent;

        static PortalSeed portal;
        static readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        static readonly Dictionary<string, SmsCode> codes = new Dictionary<string, SmsCode>();
        // The service's own key pair; it outlives Reset, as credentials saved on the phone do.
        static RSA key;

        /// <summary>
        /// Back to the seed: accounts, sessions, codes and every record.
        /// </summary>
        public static void Reset()
        {
            lock (Sync)
            {
                portal = null;
                sessions.Clear();
                codes.Clear();
                ResetRecords();
            }
        }

        static partial void ResetRecords();

        public static int PatientId(string token)
        {
            lock (Sync)
            {
                return Session(token).PatientId;
            }
        }

        public static T[] Page<T>(IEnumerable<T> items, int first, int max)
        {
            items = items.Skip(first);
            return (max <= 0 ? items : items.Take(max)).ToArray();
        }

        public static T LoadSeed<T>(string fileName)
        {
            using (var stream = typeof(PortalStore).Assembly.GetManifestResourceStream("PortalService." + fileName))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        internal static PortalSeed Portal
        {
            get
            {
                if (portal == null)
                {
                    portal = LoadSeed<PortalSeed>("seed-portal.xml");
                    portal.Shift();
                }
                return portal;
            }
        }

        internal static RSA Key
        {
            get { return key ?? (key = RSA.Create(2048)); }
        }

        internal static Session Session(string token)
        {
            Session session;
            if (token == null || !sessions.TryGetValue(token, out session))
            {
                // A missing or unknown token throws UnauthorizedAccessException straight to the
                // caller in this stub, whereas a generated SOAP proxy reports a failure on the
                // service side as a fault exception of its own.
                throw new UnauthorizedAccessException("Un Authorized");
            }
            return session;
        }

        internal static PortalAccount Account(string token)
        {
            string user = Session(token).UserName;
            return Portal.Accounts.First(a => a.userName == user);
        }

        internal static PortalAccount FindAccount(string userName)
        {
            return Portal.Accounts.FirstOrDefault(a => string.Equals(a.userName, userName, StringComparison.OrdinalIgnoreCase));
        }

        internal static PortalPatient Patient(int id)
        {
            return Portal.Patients.FirstOrDefault(p => p.id == id);
        }

        internal static PortalPatient PatientByEmail(string email)
        {
            return Portal.Patients.FirstOrDefault(p => string.Equals(p.email, email?.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A new token for the account, acting for the given patient.
        /// </summary>
        internal static string OpenSession(PortalAccount account, int patientId)
        {
            string token = Guid.NewGuid().ToString("N");
            sessions[token] = new Session { UserName = account.userName, PatientId = patientId };
            return token;
        }

        /// <summary>
        /// True when the account may act for the patient: its own, or one that granted it access.
        /// </summary>
        internal static bool MayActFor(PortalAccount account, int patientId)
        {
            return account.patientId == patientId || Portal.Authorizations.Any(a => a.patientId == patientId && a.accessToUserName == account.userName && a.status == "Accepted");
        }

        /// <summary>
        /// Counts on a worker thread; the count, or the failure, is posted to the caller's
        /// synchronization context, as a generated proxy's *Async method posts its reply.
        /// </summary>
        internal static void CountAsync(Func<int> count, Action<object[], Exception> completed)
        {
            var operation = AsyncOperationManager.CreateOperation(null);
            // The count runs in this process on a thread-pool task under Sync, and no request is
            // sent, whereas a generated proxy's *Async method sends its SOAP call over the
            // network; only the posting of the reply to the captured context follows the proxy.
            Task.Run(() =>
            {
                object[] results = null;
                Exception error = null;
                try
                {
                    lock (Sync)
                    {
                        results = new object[] { count() };
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
                operation.PostOperationCompleted(s => completed(results, error), null);
            });
        }

        internal static string Decrypt(byte[] data)
        {
            try
            {
                return Encoding.UTF8.GetString(Key.Decrypt(data, RSAEncryptionPadding.Pkcs1));
            }
            catch (Exception)
            {
                return null;
            }
        }

        internal static string Encrypt(string text)
        {
            return Convert.ToBase64String(Key.Encrypt(Encoding.UTF8.GetBytes(text), RSAEncryptionPadding.Pkcs1));
        }

        /// <summary>
        /// Keeps a new random code for the patient's phone and returns it.
        /// </summary>
        internal static string NewCode(string purpose, int patientId, string phone)
        {
            string code;
            do
            {
                code = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
            } while (codes.ContainsKey(code));
            codes[code] = new SmsCode { Purpose = purpose, PatientId = patientId, Phone = phone };
            return code;
        }

        internal static SmsCode FindCode(string code, string purpose)
        {
            SmsCode found;
            return code != null && codes.TryGetValue(code.Trim(), out found) && found.Purpose == purpose ? found : null;
        }

        internal static void DropCode(string code)
        {
            codes.Remove(code.Trim());
        }

        /// <summary>
        /// Sends an SMS to the phone stand-in; called outside the lock.
        /// </summary>
        internal static void Text(string phone, string message)
        {
            SmsSent?.Invoke(phone, message);
        }

        internal static TimeZoneInfo Zone(string id)
        {
            return TimeZoneInfo.FindSystemTimeZoneById(id ?? Portal.timezone);
        }

        /// <summary>
        /// A time from the app as UTC: one without a kind is the clinic's wall-clock time, as the
        /// service reads a time sent without an offset.
        /// </summary>
        internal static DateTime ToUtc(DateTime time, string zone = null)
        {
            if (time.Kind == DateTimeKind.Utc) return time;
            if (time.Kind == DateTimeKind.Local) return time.ToUniversalTime();
            return TimeZoneInfo.ConvertTimeToUtc(time, Zone(zone));
        }

        internal static DateTime ClinicTime(DateTime utc, string zone = null)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(ToUtc(utc), Zone(zone));
        }
    }

    class Session
    {
        public string UserName;
        public int PatientId;
    }

    class SmsCode
    {
        public string Purpose;
        public int PatientId;
        public string Phone;
    }

    public class PortalPatient
    {
        [XmlAttribute] public int id;
        [XmlAttribute] public string firstName;
        [XmlAttribute] public string lastName;
        [XmlAttribute(DataType = "date")] public DateTime dob;
        [XmlAttribute] public string email;
        [XmlAttribute] public bool bookable;
        [XmlElement("phone")] public List<string> phones = new List<string>();

        public string FullName
        {
            get { return firstName + " " + lastName; }
        }
    }

    public class PortalAccount
    {
        [XmlAttribute] public string userName;
        [XmlAttribute] public string password;
        [XmlAttribute] public int patientId;
    }

    public class PortalProvider
    {
        [XmlAttribute] public int id;
        [XmlAttribute] public string timezone;
        [XmlAttribute] public int openHour;
        [XmlAttribute] public int closeHour;
    }

    /// <summary>
    /// Root of seed-portal.xml. Its dates are written for baseDate and moved to today on load.
    /// </summary>
    [XmlRoot("portal")]
    public class PortalSeed
    {
        [XmlAttribute] public string practice;
        [XmlAttribute] public string timezone;
        [XmlAttribute(DataType = "date")] public DateTime baseDate;
        [XmlElement("patient")] public List<PortalPatient> Patients = new List<PortalPatient>();
        [XmlElement("account")] public List<PortalAccount> Accounts = new List<PortalAccount>();
        [XmlElement("authorization")] public List<authorizations> Authorizations = new List<authorizations>();
        [XmlElement("ticker")] public List<patientPortalTicker> Tickers = new List<patientPortalTicker>();
        [XmlElement("folder")] public List<messagesFolders> Folders = new List<messagesFolders>();
        [XmlElement("group")] public List<groups> Groups = new List<groups>();
        [XmlElement("message")] public List<messages> Messages = new List<messages>();
        [XmlElement("provider")] public List<PortalProvider> Providers = new List<PortalProvider>();
        [XmlElement("book")] public List<webcalBook> Books = new List<webcalBook>();
        [XmlElement("category")] public List<webcalCategories> Categories = new List<webcalCategories>();
        [XmlElement("entry")] public List<webcalEntry> Entries = new List<webcalEntry>();

        internal void Shift()
        {
            TimeSpan by = PortalStore.ClinicTime(DateTime.UtcNow).Date - baseDate.Date;
            foreach (var t in Tickers) t.date = t.date.Add(by);
            foreach (var m in Messages)
            {
                m.date = PortalStore.ToUtc(PortalStore.ClinicTime(m.date).Add(by));
                m.groupId = Groups.FirstOrDefault(g => m.groupId != null && g.id == m.groupId.id);
            }
            foreach (var e in Entries)
            {
                e.calDate = PortalStore.ToUtc(PortalStore.ClinicTime(e.calDate).Add(by));
                e.bookId = Books.First(b => b.id == e.bookId.id);
                e.categoryId = Categories.First(c => c.id == e.categoryId.id);
            }
        }
    }
}
