// Stand-in for System.Data.OleDb with the Microsoft Jet 4.0 provider (Access .mdb files).
// Mono has no OleDb and there is no Jet engine here, so these classes hand the SQL on to SQLite
// (Mono.Data.Sqlite), keeping the Jet behaviour the code relies on:
// - "Data Source=...x.mdb" names a SQLite file, its path matched without regard to case; a missing
//   file is created from the script x.sql beside it (schema and seed rows);
// - "select top N ..." becomes "... limit N"; each ? is bound by position (names are only labels);
// - integers come back as Int32 (Jet has no 64-bit integers, count(*) included), BOOLEAN columns
//   as Boolean;
// - readers hold no lock (rows are read at once) and are closed when their connection closes;
//   Fill opens and closes a closed connection (DbDataAdapter); writers wait on a busy file.
// Only the members the code calls. Compiled as source into each part (the local types win, CS0436).
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public enum OleDbType { Integer = 3, VarWChar = 202, LongVarWChar = 203 }

	public sealed class OleDbConnection : DbConnection
	{
		static readonly object creating = new object();
		string connectionString = "";
		internal SqliteConnection inner;
		internal readonly List<OleDbDataReader> readers = new List<OleDbDataReader>();

		public OleDbConnection() { }
		public OleDbConnection(string connectionString) { this.connectionString = connectionString; }

		public override string ConnectionString { get { return connectionString; } set { connectionString = value; } }
		public override string Database { get { return ""; } }
		public override string ServerVersion { get { return "04.00.0000"; } }
		public override ConnectionState State { get { return inner == null ? ConnectionState.Closed : ConnectionState.Open; } }
		public override string DataSource
		{
			get
			{
				foreach (string part in connectionString.Split(';'))
				{
					int eq = part.IndexOf('=');
					if (eq > 0 && string.Compare(part.Substring(0, eq).Trim(), "Data Source", true) == 0)
						return part.Substring(eq + 1).Trim();
				}
				return "";
			}
		}

		public override void Open()
		{
			if (inner != null) throw new InvalidOperationException("The connection is already open.");
			string file = Resolve(DataSource);
			if (!File.Exists(file)) Create(file);
			SqliteConnection c = new SqliteConnection("Data Source=" + file + ";Version=3");
			c.Open();
			using (SqliteCommand pragma = new SqliteCommand("PRAGMA busy_timeout=10000", c)) pragma.ExecuteNonQuery();
			inner = c;
		}

		public override void Close()
		{
			foreach (OleDbDataReader r in readers.ToArray()) r.Close();
			if (inner != null) { inner.Dispose(); inner = null; }
		}

		protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }
		public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
		/// <summary>
		/// BeginTransaction throws NotSupportedException here, whereas OleDbConnection starts a
		/// transaction on the provider.
		/// </summary>
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw new NotSupportedException(); }
		protected override DbCommand CreateDbCommand() { return new OleDbCommand("", this); }

		// Each part of the path matched without regard to case, as on Windows ('\' taken as '/').
		static string Resolve(string path)
		{
			path = path.Replace('\\', '/');
			if (path == "" || File.Exists(path)) return path;
			string done = path.StartsWith("/") ? "/" : ".";
			foreach (string part in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string next = Path.Combine(done, part);
				if (!File.Exists(next) && !Directory.Exists(next) && Directory.Exists(done))
					foreach (string entry in Directory.GetFileSystemEntries(done))
						if (string.Compare(Path.GetFileName(entry), part, true) == 0) { next = entry; break; }
				done = next;
			}
			return done;
		}

		// A missing database is made from the .sql script of the same name beside it.
		static void Create(string file)
		{
			lock (creating)
			{
				if (File.Exists(file)) return;
				string script = Resolve(Path.ChangeExtension(file, ".sql"));
				if (!File.Exists(script)) throw new OleDbException("Could not find file '" + file + "'.");
				string temp = file + "." + Guid.NewGuid().ToString("N") + ".tmp";
				try
				{
					using (SqliteConnection c = new SqliteConnection("Data Source=" + temp + ";Version=3"))
					{
						c.Open();
						using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(script), c)) cmd.ExecuteNonQuery();
					}
					if (!File.Exists(file)) File.Move(temp, file);
				}
				finally { File.Delete(temp); }
			}
		}
	}

	public sealed class OleDbException : DbException
	{
		public OleDbException(string message) : base(message) { }
		public OleDbException(string message, Exception inner) : base(message, inner) { }
	}

	public sealed class OleDbCommand : DbCommand
	{
		string commandText;
		OleDbConnection connection;
		readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand() : this("", null) { }
		public OleDbCommand(string cmdText) : this(cmdText, null) { }
		public OleDbCommand(string cmdText, OleDbConnection connection) { commandText = cmdText; this.connection = connection; }

		public override string CommandText { get { return commandText; } set { commandText = value; } }
		public new OleDbConnection Connection { get { return connection; } set { connection = value; } }
		public new OleDbParameterCollection Parameters { get { return parameters; } }
		/// <summary>
		/// CommandTimeout, CommandType, DesignTimeVisible and UpdatedRowSource give fixed values
		/// and drop what is set, so a StoredProcedure or TableDirect command still runs as plain
		/// text; OleDbCommand keeps the values set.
		/// </summary>
		public override int CommandTimeout { get { return 30; } set { } }
		public override CommandType CommandType { get { return CommandType.Text; } set { } }
		public override bool DesignTimeVisible { get { return false; } set { } }
		public override UpdateRowSource UpdatedRowSource { get { return UpdateRowSource.None; } set { } }
		protected override DbConnection DbConnection { get { return connection; } set { connection = (OleDbConnection)value; } }
		protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
		protected override DbTransaction DbTransaction { get { return null; } set { } }
		/// <summary>
		/// Cancel and Prepare do nothing in this stub.
		/// </summary>
		public override void Cancel() { }
		public override void Prepare() { }
		protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

		// Jet SQL to SQLite: "select top N rest" -> "select rest limit N".
		static readonly Regex top = new Regex(@"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);

		SqliteCommand Prepared()
		{
			// The message names ExecuteReader whichever method was called, where OleDbCommand
			// names the method being run.
			if (connection == null || connection.inner == null)
				throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
			string sql = commandText;
			Match m = top.Match(sql);
			if (m.Success) sql = "select " + sql.Substring(m.Length).TrimEnd().TrimEnd(';') + " limit " + m.Groups[1].Value;
			SqliteCommand cmd = new SqliteCommand(sql, connection.inner);
			// Only each parameter's Value is passed on; its OleDbType, DbType and Size play no
			// part in the binding, unlike OleDb, which converts the value by its type.
			foreach (OleDbParameter p in parameters.list)
				cmd.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
			return cmd;
		}

		static object Jet(object value)
		{
			if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue) return (int)(long)value;
			return value;
		}

		public override int ExecuteNonQuery()
		{
			using (SqliteCommand cmd = Prepared()) return cmd.ExecuteNonQuery();
		}

		public override object ExecuteScalar()
		{
			using (SqliteCommand cmd = Prepared()) return Jet(cmd.ExecuteScalar());
		}

		public new OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }
		public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			OleDbDataReader reader = new OleDbDataReader(connection, (behavior & CommandBehavior.CloseConnection) != 0);
			using (SqliteCommand cmd = Prepared())
			using (SqliteDataReader r = cmd.ExecuteReader())
			{
				reader.names = new string[r.FieldCount];
				reader.types = new Type[r.FieldCount];
				for (int i = 0; i < r.FieldCount; i++)
				{
					reader.names[i] = r.GetName(i);
					Type t = r.GetFieldType(i);
					reader.types[i] = t == typeof(long) ? typeof(int) : t;
				}
				while (r.Read())
				{
					object[] row = new object[r.FieldCount];
					for (int i = 0; i < row.Length; i++) row[i] = Jet(r.GetValue(i));
					reader.rows.Add(row);
				}
				reader.recordsAffected = r.RecordsAffected;
			}
			connection.readers.Add(reader);
			return reader;
		}
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }
	}

	public sealed class OleDbDataReader : DbDataReader
	{
		internal string[] names;
		internal Type[] types;
		internal readonly List<object[]> rows = new List<object[]>();
		internal int recordsAffected;
		readonly OleDbConnection connection;
		readonly bool closeConnection;
		int pos = -1;
		bool closed;

		internal OleDbDataReader(OleDbConnection connection, bool closeConnection) { this.connection = connection; this.closeConnection = closeConnection; }

		object[] Row
		{
			get
			{
				if (closed) throw new InvalidOperationException("Invalid attempt to read when the reader is closed.");
				if (pos < 0 || pos >= rows.Count) throw new InvalidOperationException("No data exists for the row/column.");
				return rows[pos];
			}
		}

		public override bool Read()
		{
			if (closed) throw new InvalidOperationException("Invalid attempt to call Read when the reader is closed.");
			if (pos < rows.Count) pos++;
			return pos < rows.Count;
		}

		public override void Close()
		{
			if (closed) return;
			closed = true;
			connection.readers.Remove(this);
			if (closeConnection) connection.Close();
		}

		public override object this[int ordinal] { get { return GetValue(ordinal); } }
		public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
		public override int GetOrdinal(string name)
		{
			for (int i = 0; i < names.Length; i++) if (string.Compare(names[i], name, true) == 0) return i;
			throw new IndexOutOfRangeException(name);
		}
		public override object GetValue(int ordinal) { return Row[ordinal]; }
		public override int GetValues(object[] values)
		{
			int n = Math.Min(values.Length, names.Length);
			Array.Copy(Row, values, n);
			return n;
		}
		public override string GetName(int ordinal) { return names[ordinal]; }
		public override Type GetFieldType(int ordinal) { return types[ordinal]; }
		public override string GetDataTypeName(int ordinal) { return types[ordinal].Name; }
		public override bool IsDBNull(int ordinal) { return GetValue(ordinal) is DBNull; }
		public override string GetString(int ordinal) { return (string)GetValue(ordinal); }
		public override int GetInt32(int ordinal) { return (int)GetValue(ordinal); }
		public override bool GetBoolean(int ordinal) { return (bool)GetValue(ordinal); }
		public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
		public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
		public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
		public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
		public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
		public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
		public override Guid GetGuid(int ordinal) { return (Guid)GetValue(ordinal); }
		public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
		public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
		/// <summary>
		/// GetBytes, GetChars and GetSchemaTable throw NotSupportedException, and NextResult always
		/// returns false, so only the first result set is ever seen; OleDbDataReader supports all
		/// of these.
		/// </summary>
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { throw new NotSupportedException(); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { throw new NotSupportedException(); }
		public override DataTable GetSchemaTable() { throw new NotSupportedException(); }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
		public override bool NextResult() { return false; }
		public override int Depth { get { return 0; } }
		public override int FieldCount { get { return names.Length; } }
		public override bool HasRows { get { return rows.Count > 0; } }
		public override bool IsClosed { get { return closed; } }
		public override int RecordsAffected { get { return recordsAffected; } }
	}

	public sealed class OleDbParameter : DbParameter
	{
		public OleDbParameter() { }
		public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }
		public OleDbParameter(string name, OleDbType dataType) { ParameterName = name; OleDbType = dataType; }

		/// <summary>
		/// OleDbType is only stored and never read.
		/// </summary>
		public OleDbType OleDbType { get; set; }
		public override object Value { get; set; }
		public override string ParameterName { get; set; }
		public override DbType DbType { get; set; }
		/// <summary>
		/// Direction always reports Input and ignores the set value, so output and return-value
		/// parameters never get a value back, unlike OleDb.
		/// </summary>
		public override ParameterDirection Direction { get { return ParameterDirection.Input; } set { } }
		public override bool IsNullable { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; }
		public override void ResetDbType() { }
	}

	public sealed class OleDbParameterCollection : DbParameterCollection
	{
		internal readonly List<OleDbParameter> list = new List<OleDbParameter>();

		public OleDbParameter Add(OleDbParameter value) { list.Add(value); return value; }
		public OleDbParameter Add(string name, object value) { return Add(new OleDbParameter(name, value)); }
		public OleDbParameter Add(string name, OleDbType dataType) { return Add(new OleDbParameter(name, dataType)); }
		public OleDbParameter AddWithValue(string name, object value) { return Add(new OleDbParameter(name, value)); }
		public new OleDbParameter this[int index] { get { return list[index]; } set { list[index] = value; } }

		public override int Add(object value) { list.Add((OleDbParameter)value); return list.Count - 1; }
		public override void AddRange(Array values) { foreach (object v in values) Add(v); }
		public override void Clear() { list.Clear(); }
		public override bool Contains(object value) { return list.Contains((OleDbParameter)value); }
		public override bool Contains(string name) { return IndexOf(name) >= 0; }
		public override void CopyTo(Array array, int index) { ((ICollection)list).CopyTo(array, index); }
		public override int Count { get { return list.Count; } }
		public override IEnumerator GetEnumerator() { return list.GetEnumerator(); }
		public override int IndexOf(object value) { return list.IndexOf((OleDbParameter)value); }
		public override int IndexOf(string name) { return list.FindIndex(p => p.ParameterName == name); }
		public override void Insert(int index, object value) { list.Insert(index, (OleDbParameter)value); }
		public override bool IsFixedSize { get { return false; } }
		public override bool IsReadOnly { get { return false; } }
		public override bool IsSynchronized { get { return false; } }
		public override void Remove(object value) { list.Remove((OleDbParameter)value); }
		public override void RemoveAt(int index) { list.RemoveAt(index); }
		public override void RemoveAt(string name) { list.RemoveAt(IndexOf(name)); }
		public override object SyncRoot { get { return list; } }
		protected override DbParameter GetParameter(int index) { return list[index]; }
		protected override DbParameter GetParameter(string name) { return list[IndexOf(name)]; }
		protected override void SetParameter(int index, DbParameter value) { list[index] = (OleDbParameter)value; }
		protected override void SetParameter(string name, DbParameter value) { list[IndexOf(name)] = (OleDbParameter)value; }
	}

	public sealed class OleDbDataAdapter : DbDataAdapter
	{
		public OleDbDataAdapter() { }
		public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection) { SelectCommand = new OleDbCommand(selectCommandText, selectConnection); }
		public OleDbDataAdapter(string selectCommandText, string selectConnectionString) : this(selectCommandText, new OleDbConnection(selectConnectionString)) { }

		public new OleDbCommand SelectCommand { get { return (OleDbCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
	}
}
