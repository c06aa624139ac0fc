// Stand-in for SQL Server, part 1 of 2: a small TDS server on 127.0.0.1 that System.Data.SqlClient
// reaches with an ordinary connection string (Server=127.0.0.1,PORT;uid=..;pwd=..;database=NAME;).
// It takes pre-login (no encryption), login (any user), SQL batches, RPC (sp_executesql and stored
// procedures by name), attention and pooled-connection resets, and hands the SQL on to Engine.
// Usage: SqlServer PORT DATA_FOLDER [NAME=script.sql[,script.sql...] ...]
//   each NAME=... makes database NAME afresh from its scripts before the server listens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string folder = Path.GetFullPath(args[1]);
            Directory.CreateDirectory(folder);
            for (int i = 2; i < args.Length; i++)
            {
                string[] parts = args[i].Split('=');
                string file = Path.Combine(folder, parts[0] + ".db");
                File.Delete(file);
                using (Engine engine = new Engine(file, true))
                {
                    foreach (string script in parts[1].Split(','))
                    {
                        engine.RunScript(script);
                    }
                }
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1," + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new Session(client, folder).Run()) { IsBackground = true }.Start();
            }
        }
    }

    class Session
    {
        const byte Prelogin = 0x12, Login7 = 0x10, SqlBatch = 0x01, Rpc = 0x03, Attention = 0x06, Reply = 0x04;
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;

        readonly TcpClient client;
        readonly Stream stream;
        readonly string folder;
        Engine engine;
        int packetSize = 4096;
        byte[] version = { 0x74, 0x00, 0x00, 0x04 };
        MemoryStream output = new MemoryStream();

        public Session(TcpClient client, string folder)
        {
            this.client = client;
            this.folder = folder;
            stream = client.GetStream();
        }

        bool Tds72 { get { return version[0] > 0x72 || (version[0] == 0x72 && version[1] >= 0x09); } }

        public void Run()
        {
            try
            {
                byte type, status;
                byte[] message;
                while ((message = Read(out type, out status)) != null)
                {
                    // On a connection reset only the open transaction is rolled back and
                    // XACT_ABORT is cleared, whereas SQL Server's reset also drops temporary
                    // tables and restores the session's other settings.
                    if ((status & 0x18) != 0 && engine != null)
                    {
                        engine.Rollback();
                        engine.XactAbort = false;
                        EnvChange(18, new byte[] { 0 }, new byte[] { 0 });
                    }
                    switch (type)
                    {
                        case Prelogin: AnswerPrelogin(); break;
                        case Login7: AnswerLogin(message); break;
                        case SqlBatch: Batch(message); break;
                        case Rpc: Call(message); break;
                        // Requests are handled one at a time, so an attention only gets its
                        // acknowledging DONE and no batch is still running to be cancelled, unlike
                        // in SQL Server.
                        case Attention: Done(0xFD, DoneAttn, 0); break;
                        default: Done(0xFD, 0, 0); break;
                    }
                    Send();
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                if (engine != null) engine.Dispose();
                client.Close();
            }
        }

        byte[] Read(out byte type, out byte status)
        {
            // the message's type and status (reset flags) are those of its first packet
            MemoryStream message = new MemoryStream();
            type = 0;
            status = 0;
            for (bool first = true; ; first = false)
            {
                byte[] header = ReadExactly(8);
                if (header == null) return null;
                if (first) { type = header[0]; status = header[1]; }
                int length = (header[2] << 8) | header[3];
                byte[] body = ReadExactly(length - 8);
                if (body == null) return null;
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) return message.ToArray();
            }
        }

        byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0) return null;
                done += n;
            }
            return buffer;
        }

        void Send()
        {
            byte[] data = output.ToArray();
            output = new MemoryStream();
            int offset = 0;
            byte id = 1;
            do
            {
                int chunk = Math.Min(packetSize - 8, data.Length - offset);
                bool last = offset + chunk >= data.Length;
                int length = chunk + 8;
                stream.Write(new byte[] { Reply, (byte)(last ? 1 : 0), (byte)(length >> 8), (byte)length, 0, 0, id++, 0 }, 0, 8);
                stream.Write(data, offset, chunk);
                offset += chunk;
            } while (offset < data.Length);
            stream.Flush();
        }

        // ---------- pre-login and login ----------

        void AnswerPrelogin()
        {
            // options: version, encryption (2 = not supported), instance, thread id, MARS
            byte[][] values = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                output.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)values[i].Length }, 0, 5);
                offset += values[i].Length;
            }
            output.WriteByte(0xFF);
            foreach (byte[] value in values) output.Write(value, 0, value.Length);
        }

        void AnswerLogin(byte[] login)
        {
            version = new[] { login[7], login[6], login[5], login[4] };
            packetSize = Math.Max(512, Math.Min(32767, BitConverter.ToInt32(login, 8)));
            // Any login name and password are accepted and only the database name is read, whereas
            // SQL Server checks the credentials.
            string database = LoginString(login, 68);
            try
            {
                string file = Path.Combine(folder, database + ".db");
                if (!File.Exists(file)) throw new InvalidOperationException("Cannot open database \"" + database + "\" requested by the login. The login failed.");
                engine = new Engine(file, false);
            }
            catch (Exception e)
            {
                Error(4060, e.Message);
                Done(0xFD, DoneError, 0);
                return;
            }
            EnvChange(1, BVarChar(database), BVarChar("master"));
            EnvChange(7, new byte[] { 5, 0x04, 0x08, 0xD0, 0x00, 0x34 }, new byte[] { 0 });
            EnvChange(4, BVarChar(packetSize.ToString(CultureInfo.InvariantCulture)), BVarChar("4096"));
            MemoryStream ack = new MemoryStream();
            ack.WriteByte(1);
            ack.Write(version, 0, 4);
            byte[] name = BVarChar("SqlServerStandIn");
            ack.Write(name, 0, name.Length);
            ack.Write(new byte[] { 15, 0, 0x07, 0xD0 }, 0, 4);
            Token(0xAD, ack.ToArray());
            Done(0xFD, 0, 0);
        }

        static string LoginString(byte[] login, int at)
        {
            int offset = BitConverter.ToUInt16(login, at);
            int chars = BitConverter.ToUInt16(login, at + 2);
            return Encoding.Unicode.GetString(login, offset, chars * 2);
        }

        // ---------- requests ----------

        int SkipHeaders(byte[] message)
        {
            return Tds72 ? BitConverter.ToInt32(message, 0) : 0;
        }

        void Batch(byte[] message)
        {
            int start = SkipHeaders(message);
            string sql = Encoding.Unicode.GetString(message, start, message.Length - start);
            List<Result> results = new List<Result>();
            try
            {
                engine.Execute(sql, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), results);
                WriteResults(results, 0xFD, true);
            }
            catch (Exception e)
            {
                WriteResults(results, 0xFD, false);
                // Every failure is reported as error 50000 with class 16 and only the first line
                // of its message. SqlException.Number therefore never carries SQL Server's own
                // number for the failure, such as that of a key violation.
                Error(50000, e.Message.Split('\n')[0].Trim());
                Done(0xFD, DoneError, 0);
            }
        }

        class Parameter
        {
            public string Name;
            public bool Output;
            public byte Type;
            public int Size;
            public object Value;
        }

        void Call(byte[] message)
        {
            int at = SkipHeaders(message);
            int nameLength = BitConverter.ToUInt16(message, at);
            at += 2;
            string procedure;
            if (nameLength == 0xFFFF)
            {
                procedure = BitConverter.ToUInt16(message, at) == 10 ? "sp_executesql" : "#" + BitConverter.ToUInt16(message, at);
                at += 2;
            }
            else
            {
                procedure = Encoding.Unicode.GetString(message, at, nameLength * 2);
                at += nameLength * 2;
            }
            at += 2; // option flags
            List<Parameter> parameters = new List<Parameter>();
            while (at < message.Length && message[at] != 0x80 && message[at] != 0xFF && message[at] != 0xFE)
            {
                parameters.Add(ReadParameter(message, ref at));
            }
            List<Result> results = new List<Result>();
            try
            {
                Dictionary<string, object> vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                string sql;
                int first = 0;
                if (procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    sql = (string)parameters[0].Value;
                    first = 2;
                }
                else
                {
                    sql = engine.Procedure(procedure);
                    if (sql == null) throw new InvalidOperationException("Could not find stored procedure '" + procedure + "'.");
                }
                for (int i = first; i < parameters.Count; i++)
                {
                    vars[parameters[i].Name] = parameters[i].Value;
                }
                engine.Execute(sql, vars, results);
                WriteResults(results, 0xFF, false);
                // The return status is always 0 here, whereas SQL Server sends the value of the
                // procedure's RETURN statement.
                output.Write(new byte[] { 0x79, 0, 0, 0, 0 }, 0, 5); // return status 0
                for (int i = first; i < parameters.Count; i++)
                {
                    if (parameters[i].Output) ReturnValue(i, parameters[i], vars[parameters[i].Name]);
                }
                Done(0xFE, 0, 0);
            }
            catch (Exception e)
            {
                WriteResults(results, 0xFF, false);
                Error(50000, e.Message.Split('\n')[0].Trim());
                Done(0xFE, DoneError, 0);
            }
        }

        Parameter ReadParameter(byte[] m, ref int at)
        {
            Parameter p = new Parameter();
            int nameChars = m[at++];
            p.Name = Encoding.Unicode.GetString(m, at, nameChars * 2);
            at += nameChars * 2;
            p.Output = (m[at++] & 0x01) != 0;
            int typeStart = at;
            p.Type = m[at++];
            switch (p.Type)
            {
                case 0x30: case 0x32: p.Value = m[at]; at += 1; break;                       // tinyint, bit
                case 0x34: p.Value = (long)BitConverter.ToInt16(m, at); at += 2; break;       // smallint
                case 0x38: p.Value = (long)BitConverter.ToInt32(m, at); at += 4; break;       // int
                case 0x7F: p.Value = BitConverter.ToInt64(m, at); at += 8; break;             // bigint
                case 0x3E: p.Value = BitConverter.ToDouble(m, at); at += 8; break;            // float
                case 0x3B: p.Value = (double)BitConverter.ToSingle(m, at); at += 4; break;    // real
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: case 0x6E:            // intn, bitn, floatn, datetimen, guid, moneyn
                    p.Size = m[at++];
                    p.Value = Fixed(p.Type, m, at, m[at]);
                    at += 1 + m[at];
                    break;
                case 0x6A: case 0x6C:                                                         // decimal, numeric
                    at += 3;
                    int length = m[at];
                    if (length > 0)
                    {
                        decimal d = 0;
                        for (int i = length - 1; i >= 1; i--) d = d * 256 + m[at + 1 + i];
                        d /= (decimal)Math.Pow(10, m[typeStart + 3]);
                        // Decimal and numeric parameters become double, so values beyond double's
                        // precision lose digits that SQL Server would keep; money parameters
                        // likewise become double.
                        p.Value = (double)(m[at + 1] == 1 ? d : -d);
                    }
                    at += 1 + length;
                    break;
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:           // nvarchar, nchar, varchar, char, varbinary, binary
                    p.Size = BitConverter.ToUInt16(m, at);
                    at += 2;
                    bool text = p.Type != 0xA5 && p.Type != 0xAD;
                    if (text) at += 5;
                    byte[] data = p.Size == 0xFFFF ? ReadPlp(m, ref at) : ReadShort(m, ref at);
                    if (data != null)
                    {
                        // varchar and char values are read as UTF-8, whereas SQL Server reads them
                        // in the code page of the collation sent with them.
                        p.Value = !text ? (object)data : p.Type == 0xE7 || p.Type == 0xEF ? Encoding.Unicode.GetString(data) : Encoding.UTF8.GetString(data);
                    }
                    break;
                default:
                    // Parameter types that are missing from this switch, such as date, time,
                    // datetime2 and table-valued parameters, fail the request here, while SQL
                    // Server accepts them.
                    throw new InvalidOperationException("parameter type 0x" + p.Type.ToString("X2") + " is not taken");
            }
            return p;
        }

        static object Fixed(byte type, byte[] m, int at, int length)
        {
            if (length == 0) return null;
            at++;
            switch (type)
            {
                case 0x26: return length == 1 ? m[at] : length == 2 ? BitConverter.ToInt16(m, at) : length == 4 ? BitConverter.ToInt32(m, at) : BitConverter.ToInt64(m, at);
                case 0x68: return m[at] != 0 ? 1L : 0L;
                case 0x6D: return length == 4 ? BitConverter.ToSingle(m, at) : BitConverter.ToDouble(m, at);
                case 0x6E: return length == 4 ? BitConverter.ToInt32(m, at) / 10000.0 : (((long)BitConverter.ToInt32(m, at) << 32) | BitConverter.ToUInt32(m, at + 4)) / 10000.0;
                case 0x6F:
                    DateTime day = new DateTime(1900, 1, 1);
                    DateTime when = length == 4
                        ? day.AddDays(BitConverter.ToUInt16(m, at)).AddMinutes(BitConverter.ToUInt16(m, at + 2))
                        : day.AddDays(BitConverter.ToInt32(m, at)).AddMilliseconds(BitConverter.ToUInt32(m, at + 4) * 10 / 3.0);
                    return when.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                default: return new Guid(Slice(m, at, at + 16)).ToString();
            }
        }

        static byte[] ReadShort(byte[] m, ref int at)
        {
            int length = BitConverter.ToUInt16(m, at);
            at += 2;
            if (length == 0xFFFF) return null;
            byte[] data = Slice(m, at, at + length);
            at += length;
            return data;
        }

        static byte[] ReadPlp(byte[] m, ref int at)
        {
            ulong total = BitConverter.ToUInt64(m, at);
            at += 8;
            if (total == ulong.MaxValue) return null;
            MemoryStream data = new MemoryStream();
            int chunk;
            while ((chunk = BitConverter.ToInt32(m, at)) != 0)
            {
                data.Write(m, at + 4, chunk);
                at += 4 + chunk;
            }
            at += 4;
            return data.ToArray();
        }

        static byte[] Slice(byte[] m, int from, int to)
        {
            byte[] part = new byte[to - from];
            Array.Copy(m, from, part, 0, part.Length);
            return part;
        }

        // ---------- results ----------

        enum Kind { Int, BigInt, Bit, Float, Text, LongText }

        void WriteResults(List<Result> results, byte done, bool lastIsFinal)
        {
            for (int r = 0; r < results.Count; r++)
            {
                Result result = results[r];
                if (result.Columns != null) WriteRows(result);
                ushort status = (ushort)((result.Columns != null || result.Count > 0 ? DoneCount : 0) | (lastIsFinal && r == results.Count - 1 ? 0 : DoneMore));
                Done(done, status, result.Count);
            }
            if (lastIsFinal && results.Count == 0) Done(done, 0, 0);
        }

        void WriteRows(Result result)
        {
            int count = result.Columns.Length;
            Kind[] kinds = new Kind[count];
            MemoryStream meta = new MemoryStream();
            meta.Write(BitConverter.GetBytes((ushort)count), 0, 2);
            for (int c = 0; c < count; c++)
            {
                kinds[c] = KindOf(result, c);
                meta.Write(BitConverter.GetBytes(0), 0, Tds72 ? 4 : 2);   // user type
                meta.Write(BitConverter.GetBytes((ushort)0x0009), 0, 2); // nullable, updatable unknown
                byte[] info = TypeInfo(kinds[c]);
                meta.Write(info, 0, info.Length);
                byte[] name = BVarChar(result.Columns[c]);
                meta.Write(name, 0, name.Length);
            }
            output.WriteByte(0x81);
            meta.WriteTo(output);
            foreach (object[] row in result.Rows)
            {
                output.WriteByte(0xD1);
                for (int c = 0; c < count; c++) WriteValue(kinds[c], row[c]);
            }
        }

        static Kind KindOf(Result result, int column)
        {
            string declared = (result.DeclaredTypes[column] ?? "").ToLowerInvariant();
            bool allIntegers = true, allNumbers = true, big = false, anyValue = false, longText = false;
            foreach (object[] row in result.Rows)
            {
                object v = row[column];
                if (v == null) continue;
                anyValue = true;
                if (!(v is long)) allIntegers = false;
                if (!(v is long) && !(v is double)) allNumbers = false;
                if (v is long && ((long)v > int.MaxValue || (long)v < int.MinValue)) big = true;
                if (Convert.ToString(v, CultureInfo.InvariantCulture).Length > 4000) longText = true;
            }
            // One value longer than 4000 characters makes the whole column nvarchar(max), whereas
            // SQL Server takes a column's type from the query, not from the row values.
            if (longText) return Kind.LongText;
            // Date and time columns reach the client as nvarchar text, so SqlDataReader gives
            // strings where SQL Server would give DateTime values.
            if (declared.Contains("char") || declared.Contains("text") || declared.Contains("date") || declared.Contains("time")) return Kind.Text;
            if (declared == "bit" && allIntegers) return Kind.Bit;
            if (declared.Contains("int") && allIntegers) return big ? Kind.BigInt : Kind.Int;
            // decimal, numeric and money columns are sent as float, so the client reads double
            // where SQL Server returns decimal.
            if ((declared.Contains("real") || declared.Contains("float") || declared.Contains("double") || declared.Contains("decimal") || declared.Contains("numeric") || declared.Contains("money")) && allNumbers) return Kind.Float;
            if (anyValue && allIntegers) return big ? Kind.BigInt : Kind.Int;
            if (anyValue && allNumbers) return Kind.Float;
            return Kind.Text;
        }

        static byte[] TypeInfo(Kind kind)
        {
            switch (kind)
            {
                case Kind.Int: return new byte[] { 0x26, 4 };
                case Kind.BigInt: return new byte[] { 0x26, 8 };
                case Kind.Bit: return new byte[] { 0x68, 1 };
                case Kind.Float: return new byte[] { 0x6D, 8 };
                case Kind.Text: return new byte[] { 0xE7, 0x40, 0x1F, 0x04, 0x08, 0xD0, 0x00, 0x34 };
                default: return new byte[] { 0xE7, 0xFF, 0xFF, 0x04, 0x08, 0xD0, 0x00, 0x34 };
            }
        }

        void WriteValue(Kind kind, object v)
        {
            switch (kind)
            {
                case Kind.Int:
                case Kind.BigInt:
                    if (v == null) { output.WriteByte(0); break; }
                    byte[] number = kind == Kind.Int ? BitConverter.GetBytes((int)(long)v) : BitConverter.GetBytes((long)v);
                    output.WriteByte((byte)number.Length);
                    output.Write(number, 0, number.Length);
                    break;
                case Kind.Bit:
                    if (v == null) { output.WriteByte(0); break; }
                    output.WriteByte(1);
                    output.WriteByte((byte)((long)v != 0 ? 1 : 0));
                    break;
                case Kind.Float:
                    if (v == null) { output.WriteByte(0); break; }
                    output.WriteByte(8);
                    output.Write(BitConverter.GetBytes(Convert.ToDouble(v, CultureInfo.InvariantCulture)), 0, 8);
                    break;
                case Kind.Text:
                    if (v == null) { output.Write(new byte[] { 0xFF, 0xFF }, 0, 2); break; }
                    byte[] text = Encoding.Unicode.GetBytes(Text(v));
                    output.Write(BitConverter.GetBytes((ushort)text.Length), 0, 2);
                    output.Write(text, 0, text.Length);
                    break;
                default:
                    if (v == null) { output.Write(BitConverter.GetBytes(ulong.MaxValue), 0, 8); break; }
                    byte[] plp = Encoding.Unicode.GetBytes(Text(v));
                    output.Write(BitConverter.GetBytes((ulong)plp.Length), 0, 8);
                    if (plp.Length > 0)
                    {
                        output.Write(BitConverter.GetBytes(plp.Length), 0, 4);
                        output.Write(plp, 0, plp.Length);
                    }
                    output.Write(BitConverter.GetBytes(0), 0, 4);
                    break;
            }
        }

        static string Text(object v)
        {
            byte[] bytes = v as byte[];
            return bytes != null ? Encoding.UTF8.GetString(bytes) : Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>An output parameter's value, as the type that the caller declared (int, bit, float, else text).</summary>
        void ReturnValue(int ordinal, Parameter p, object value)
        {
            // An output parameter declared as anything other than int, bit or float, such as
            // datetime or decimal, comes back as nvarchar text, whereas SQL Server returns it in
            // its declared type.
            Kind kind = p.Type == 0x26 ? (p.Size == 8 ? Kind.BigInt : Kind.Int) : p.Type == 0x68 ? Kind.Bit : p.Type == 0x6D ? Kind.Float : Kind.Text;
            if (value != null && (kind == Kind.Int || kind == Kind.BigInt || kind == Kind.Bit)) value = Convert.ToInt64(value, CultureInfo.InvariantCulture);
            output.WriteByte(0xAC);
            output.Write(BitConverter.GetBytes((ushort)ordinal), 0, 2);
            byte[] name = BVarChar(p.Name);
            output.Write(name, 0, name.Length);
            output.WriteByte(1);                                               // status: output parameter
            output.Write(BitConverter.GetBytes(0), 0, Tds72 ? 4 : 2);          // user type
            output.Write(BitConverter.GetBytes((ushort)0x0009), 0, 2);         // flags
            byte[] info = TypeInfo(kind);
            output.Write(info, 0, info.Length);
            WriteValue(kind, value);
        }

        // ---------- tokens ----------

        void Token(byte type, byte[] body)
        {
            output.WriteByte(type);
            output.Write(BitConverter.GetBytes((ushort)body.Length), 0, 2);
            output.Write(body, 0, body.Length);
        }

        void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            MemoryStream body = new MemoryStream();
            body.WriteByte(type);
            body.Write(newValue, 0, newValue.Length);
            body.Write(oldValue, 0, oldValue.Length);
            Token(0xE3, body.ToArray());
        }

        void Done(byte token, ushort status, int count)
        {
            output.WriteByte(token);
            output.Write(BitConverter.GetBytes(status), 0, 2);
            output.Write(BitConverter.GetBytes((ushort)0), 0, 2);
            if (Tds72) output.Write(BitConverter.GetBytes((long)count), 0, 8);
            else output.Write(BitConverter.GetBytes(count), 0, 4);
        }

        void Error(int number, string message)
        {
            MemoryStream body = new MemoryStream();
            body.Write(BitConverter.GetBytes(number), 0, 4);
            body.WriteByte(1);   // state
            body.WriteByte(16);  // class: a user error
            byte[] text = Encoding.Unicode.GetBytes(message);
            body.Write(BitConverter.GetBytes((ushort)message.Length), 0, 2);
            body.Write(text, 0, text.Length);
            byte[] server = BVarChar("127.0.0.1");
            body.Write(server, 0, server.Length);
            body.WriteByte(0);   // procedure name
            body.Write(BitConverter.GetBytes(1), 0, Tds72 ? 4 : 2);
            Token(0xAA, body.ToArray());
        }

        static byte[] BVarChar(string s)
        {
            byte[] text = Encoding.Unicode.GetBytes(s);
            byte[] result = new byte[text.Length + 1];
            result[0] = (byte)s.Length;
            text.CopyTo(result, 1);
            return result;
        }
    }
}
