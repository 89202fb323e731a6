/*
 * Holds a tree of servers, their services and each service's databases with login, backup file and
 * restore folder, and persists that tree as XML. It also keeps a key-value map that lives only in
 * memory. A reading instance parses the file in the constructor; a saving instance parses nothing
 * and writes the tree at process exit or, failing that, in its finalizer. parceElement walks the
 * XmlReader recursively, one branch per element kind, and the save methods write the same nesting
 * back. Passwords go through DPAPI for the current Windows user on the way out and back.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace DrasaVex.Backup_Restore {

	internal class Settings {
		private const string cName = "name";
		private const string cState = "state";
		private const string cServer = "Server";
		private const string cService = "Service";
		private const string cDataBase = "DataBase";
		private const string cUser = "user";
		private const string cPassword = "password";
		private const string cFile = "backupfile";
		private const string cDirectory = "dbDirectory";
		public enum Keys {
			Server,
			Service,
			DataBase,
			User,
			Password,
			File,
			RestoreDir
		}

		/// <summary>
		/// Assigned after the constructor has either loaded or subscribed; saving on exit and on
		/// finalization happens only while it is true.
		/// </summary>
		public bool forSave;
		string fileName;
		Dictionary<Keys, string> dict = new Dictionary<Keys, string>();
		IList<Server> fSS;
		public Settings(string fileName, bool forSave = false) {
			this.fileName = fileName;
			if (!forSave) {
				load();
			} else {
				// The static event keeps a reference to this instance, so it stays alive until the
				// process exits.
				AppDomain.CurrentDomain.ProcessExit += onProcessExit;
			}
			this.forSave = forSave;
		}
		private void onProcessExit(object sender, EventArgs e) {
			if (forSave) {
				save();
			}
			// Once the file has been saved on exit, finalization is suppressed so the file is not
			// written a second time.
			GC.SuppressFinalize(this);
		}
		~Settings() {
			if (forSave) {
				save();
			}
		}

		public IList<Server> servers {
			get {
				if (fSS == null) {
					fSS = new List<Server>();
				}
				return fSS;
			}
		}

		public bool hasServer(int idx = 0) {
			// False for a negative index, a list never created, or an index past the end; fSS is
			// read directly, so no empty list is created.
			return (idx >= 0) && (fSS != null) && (fSS.Count > idx);
		}

		public string getStateValue(Keys key) {
			string res = "";
			// A missing key yields null, because TryGetValue overwrites the initial empty string.
			dict.TryGetValue(key, out res);
			return res;
		}
		public void setStateValue(Keys key, string Value) {
			dict[key] = Value;
		}

		public class Server {
			public string name { get; set; }
			IList<Service> fs;
			public IList<Service> services {
				get {
					if (fs == null) {
						fs = new List<Service>();
					}
					return fs;
				}
			}

			public override string ToString() {
				return name;
			}

			public bool hasService(int idx = 0) {
				return (idx >= 0) && (fs != null) && (fs.Count > idx);
			}

			public class Service {
				public string name { get; set; }
				IList<DataBase> fDB;
				public IList<DataBase> dataBase {
					get {
						if (fDB == null) {
							fDB = new List<DataBase>();
						}
						return fDB;
					}
				}

				public override string ToString() {
					return name;
				}

				public bool hasDataBase(int idx = 0) {
					return (idx >= 0) && (fDB != null) && (fDB.Count > idx);
				}

				public class DataBase {
					public string name { get; set; }
					public string user { get; set; }
					public string password { get; set; }
					public string backupFile { get; set; }
					public string dbDirectory { get; set; }

					public override string ToString() {
						return name;
					}
				}
			}
		}

		private void load() {
			XmlReaderSettings settings = new XmlReaderSettings();
			using (XmlReader reader = XmlReader.Create(fileName, settings)) {
				// Throws if the root element is not state.
				reader.ReadStartElement(cState);
				// ReadStartElement already stands on the first child, so it is looked at before the next Read.
				do {
					if ((reader.NodeType == XmlNodeType.Element) && (cServer.Equals(reader.Name))) {
						// parceElement returns with the reader on the Server end tag, and the
						// loop's next Read moves past it.
						servers.Add(parceElement(reader) as Server);
					}
				} while (reader.Read());
			}
		}

		private string readText(XmlReader r) {
			string res = string.Empty;
			string name = r.Name;
			// An empty element such as <name/> has no end tag to wait for, so it yields the empty
			// string at once.
			if (r.IsEmptyElement) {
				return res;
			}
			// Keeps the last non-blank trimmed text node before the matching end tag, and leaves
			// the reader on that end tag.
			while (!((r.NodeType == XmlNodeType.EndElement) && (r.Name == name))) {
				if ((r.NodeType == XmlNodeType.Text) && (!r.Value.Trim().Equals(string.Empty))) {
					res = r.Value.Trim();
				}
				r.Read();
			}
			return res;
		}

		/// <summary>
		/// Each branch reads up to its own end tag and recurses for child elements, rebuilding
		/// Server, Service and DataBase nesting. Unknown children are skipped, and empty values
		/// leave their property null.
		/// </summary>
		private object parceElement(XmlReader r) {
			if (r.NodeType != XmlNodeType.Element) {
				return null;
			}
			string name = r.Name;
			if (cServer.Equals(name)) {
				Server svr = new Server();
				while (!((r.NodeType == XmlNodeType.EndElement) && (r.Name.Equals(cServer)))) {
					r.Read();
					if (r.NodeType == XmlNodeType.Element) {
						if (cName.Equals(r.Name)) {
							string val = readText(r);
							if (!val.Equals(string.Empty)) {
								svr.name = val;
							}
						} else if (cService.Equals(r.Name)) {
							svr.services.Add(parceElement(r) as Server.Service);
						}
					}
				}
				return svr;
			} else if (cService.Equals(name)) {
				Server.Service ser = new Server.Service();
				while (!((r.NodeType == XmlNodeType.EndElement) && (r.Name.Equals(cService)))) {
					r.Read();
					if (r.NodeType == XmlNodeType.Element) {
						if (cName.Equals(r.Name)) {
							string val = readText(r);
							if (!val.Equals(string.Empty)) {
								ser.name = val;
							}
						} else if (cDataBase.Equals(r.Name)) {
							ser.dataBase.Add(parceElement(r) as Server.Service.DataBase);
						}
					}
				}
				return ser;
			} else if (cDataBase.Equals(name)) {
				Server.Service.DataBase db = new Server.Service.DataBase();
				while (!((r.NodeType == XmlNodeType.EndElement) && (r.Name.Equals(cDataBase)))) {
					r.Read();
					if (r.NodeType == XmlNodeType.Element) {
						if (cName.Equals(r.Name)) {
							string val = readText(r);
							if (!val.Equals(string.Empty)) {
								db.name = val;
							}
						} else if (cUser.Equals(r.Name)) {
							string val = readText(r);
							if (!val.Equals(string.Empty)) {
								db.user = val;
							}
						} else if (cPassword.Equals(r.Name)) {
							string val = readText(r);
							if (!val.Equals(string.Empty)) {
								// Decrypted here; see unprotect for values that are not DPAPI
								// Base64.
								db.password = unprotect(val);
							}
						} else if (cFile.Equals(r.Name)) {
							string val = readText(r);
							if (!val.Equals(string.Empty)) {
								db.backupFile = val;
							}
						} else if (cDirectory.Equals(r.Name)) {
							string val = readText(r);
							if (!val.Equals(string.Empty)) {
								db.dbDirectory = val;
							}
						}
					}
				}
				return db;
			} else {
				return null;
			}
		}

		private void save() {
			// With no servers nothing is written, and an existing file is left unchanged.
			if (!hasServer(0)) {
				return;
			}
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "	";
			XmlWriter w = XmlWriter.Create(fileName, settings);
			w.WriteStartElement(cState);
			foreach (Server s in servers) {
				saveServer(w, s);
			}
			w.WriteEndElement();
			w.Flush();
		}

		private void saveServer(XmlWriter w, Server server) {
			w.WriteStartElement(cServer);
			w.WriteElementString(cName, server.name);
			foreach (Server.Service ser in server.services) {
				saveService(w, ser);
			}
			w.WriteEndElement();
			w.Flush();
		}

		private void saveService(XmlWriter w, Server.Service service) {
			w.WriteStartElement(cService);
			w.WriteElementString(cName, service.name);
			foreach (Server.Service.DataBase db in service.dataBase) {
				saveDB(w, db);
			}
			w.WriteEndElement();
			w.Flush();
		}

		private void saveDB(XmlWriter w, Server.Service.DataBase db) {
			w.WriteStartElement(cDataBase);
			wrElementStr(w, cName, db.name);
			wrElementStr(w, cUser, db.user);
			// protect returns null or empty as it is, and wrElementStr then omits the element.
			wrElementStr(w, cPassword, protect(db.password));
			wrElementStr(w, cFile, db.backupFile);
			wrElementStr(w, cDirectory, db.dbDirectory);
			w.WriteEndElement();
			w.Flush();
		}

		// The password is written encrypted for the current Windows user (DPAPI); one written in plain text
		// by an earlier version is read as it stands.
		private static string protect(string value) {
			if (string.IsNullOrEmpty(value)) {
				return value;
			}
			return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser));
		}

		private static string unprotect(string value) {
			try {
				// Data protected by another Windows user or on another machine fails with
				// CryptographicException and is likewise returned raw.
				return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser));
			} catch (FormatException) {
				return value;
			} catch (CryptographicException) {
				return value;
			}
		}

		private void wrElementStr(XmlWriter w, string name, string value) {
			// A null or empty name or value means the element is not written at all, so reading
			// the file back leaves that property null.
			if ((name != null) && (value != null)) {
				if (!((name.Equals(string.Empty)) || (value.Equals(string.Empty)))) {
					w.WriteElementString(name, value);
				}
			}
		}

	}

}
