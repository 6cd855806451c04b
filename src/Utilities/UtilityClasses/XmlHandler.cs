/*
 * Stores lists of T as XML files through XmlSerializer. A missing file is created from a whole
 * list, and later items are appended as elements under the existing root. Reads deserialize the
 * whole list and can page through it. Methods take full paths and lock on the path string, which
 * only serialises callers that pass the same string instance, such as one returned by
 * GetFullfileName. Monitor locks are re-entrant, so the list append can call the single-node
 * append while already holding the lock.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Threading.Tasks;
using System;
using System.Linq;

namespace PatientPortalMobileApp.Utilities.UtilityClasses
{
	public class XmlHandler<T>

	{
		private static string FolderPath = Environment.GetFolderPath (Environment.SpecialFolder.MyDocuments);

		private static void SaveText(string fileName, List<T> obj)
		{
			lock (fileName)
			{
				CheckForDirectory ();
				var ser = new XmlSerializer(typeof(List<T>));
				// An existing file is left untouched, so this only ever writes a first version.
				if (!File.Exists(fileName))
				{
					using (var stream = System.IO.File.Create(fileName))
					{
						ser.Serialize(stream, obj);

						stream.Close();
					}
				}
			}
		}

		private static void CheckForDirectory () {
			Directory.CreateDirectory (FolderPath);
		}

		public static async Task<List<T>> LoadAllXMLAsync(string fileName)
		{
			List<T> records = null;
			// FileMode.Open throws on a missing file, and this method catches nothing, so the
			// exception reaches the awaiting caller.
			await Task.Run(() =>
				{
					lock (fileName)
					using (FileStream fileStream = new FileStream(fileName, FileMode.Open))
					{
						CheckForDirectory ();
						XmlSerializer serializer = new XmlSerializer(typeof(List<T>), new XmlRootAttribute());
						//This is the actual line that deserializes
						var Xmlreader = System.Xml.XmlReader.Create(fileStream);
						records = (List<T>)serializer.Deserialize(Xmlreader);
						fileStream.Close();
					}

				});

			return records;
		}

		public static void PrintFileContents(string fileName)
		{
			lock (fileName)
			{
				CheckForDirectory ();
				StreamReader srd = new StreamReader(fileName);
				srd.Close();
			}
		}

		public static void AddNewNodesListToXMLFile(string fileName, List<T> newNodes)
		{

			lock (fileName)
			{
				CheckForDirectory ();

				if (File.Exists(fileName))
				{
					// Each node reloads and rewrites the whole file, so appending N nodes costs N
					// full reads and N saves.
					for (int i = 0; i < newNodes.Count; i++)
					{
						AddNodeToXMLFile(newNodes[i], fileName);
					}
				}
				else
				{
					SaveText(fileName, newNodes);
				}
			}
		}

		public static void AddNodeToXMLFile(T node, string fileName)
		{
			lock (fileName)
			{
				CheckForDirectory ();

				XDocument xdoc = XDocument.Load(fileName);
				xdoc.Root.Add(ToXElement(node));
				xdoc.Save(fileName);
			}
		}

		public static bool IsFileReady(string fileName)
		{
			try
			{
				// FileShare.None makes the open fail while any other handle is open, so false
				// covers a missing, busy or empty file.
				using (FileStream inputStream = System.IO.File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.None))
				{

					if (inputStream.Length > 0)
					{
						return true;
					}
					else
					{
						return false;
					}

				}
			}
			catch (Exception error)
			{
				LoggerUtility.LogErrorMessage (error);
				return false;
			}
		}

		private static XElement ToXElement(T obj)
		{
			CheckForDirectory ();
			using (var memoryStream = new MemoryStream())
			{
				using (TextWriter streamWriter = new StreamWriter(memoryStream))
				{
					var xmlSerializer = new XmlSerializer(typeof(T));
					xmlSerializer.Serialize(streamWriter, obj);

					return XElement.Parse(System.Text.Encoding.UTF8.GetString(memoryStream.ToArray()));
				}
			}
		}

		public static List<T> RetrieveElementsFromXML(string fileName, int firstItem, int maxResult)
		{

			try

			{
				lock (fileName)
				{
					CheckForDirectory ();

					using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
					{
						XmlSerializer serializer = new XmlSerializer(typeof(List<T>), new XmlRootAttribute());
						//This is the actual line that deserializes

						var Xmlreader = System.Xml.XmlReader.Create(fs);

						var xdoc2List = (List<T>)serializer.Deserialize(Xmlreader);



						// Skip and Take stop at the end instead of throwing: with 25 stored items,
						// firstItem 20 and maxResult 10 return items 20 to 24.
						List<T> records = (from d in xdoc2List
								.Select(d =>
								{
									return d;
								})
											   .Skip(firstItem)
						.Take(maxResult) select d).ToList();


						fs.Close();
						return records;
					}
				}

			}
			catch (Exception error)
			{
				LoggerUtility.LogErrorMessage (error);
				return null;
			}
		}

		public static string GetFullfileName(string fileName)
		{
			// Interning makes equal paths the same string object, so lock(fileName) elsewhere
			// matches; Path.Combine returns fileName itself if it is already rooted.
			return string.Intern (Path.Combine (FolderPath, fileName));
		}

		public static void DeleteFile (string fileName) {

			try
			{
				lock (fileName)
				{
						CheckForDirectory ();
						// A missing file is a no-op, and delete failures are logged rather than
						// thrown.
						if(File.Exists(fileName)) {
							File.Delete (fileName);	
						}
				}
			}
			catch (Exception error)
			{
				LoggerUtility.LogErrorMessage (error);
			}

		
		}
	}

}
