// Stand-in for SQL Server, which does not run on these machines: a small TDS 7.4 server on
// 127.0.0.1 that runs every SQL batch and sp_executesql call on a SQLite file (Mono.Data.Sqlite).
// It translates only the T-SQL that the pages and the schema use: top N, + joining strings,
// int identity(1,1).
// Usage: mono SqlServer.exe <database file> <port> [script.sql ...]   (scripts run before it listens)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

class SqlServerStandIn
{
    static string dbFile;

    static void Main(string[] args)
    {
        dbFile = args[0];
        using (SqliteConnection db = Open())
        {
            for (int i = 2; i < args.Length; i++)
            {
                new SqliteCommand(Translate(File.ReadAllText(args[i])), db).ExecuteNonQuery();
            }
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
        listener.Start();
        Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + args[1] + " over " + dbFile);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)).Start();
        }
    }

    static SqliteConnection Open()
    {
        SqliteConnection db = new SqliteConnection("Data Source=" + dbFile + ";Version=3");
        db.Open();
        new SqliteCommand("PRAGMA busy_timeout=10000", db).ExecuteNonQuery();
        return db;
    }

    static string Translate(string sql)
    {
        sql = Regex.Replace(sql, @"\bint\s+identity\s*\(\s*1\s*,\s*1\s*\)", "integer", RegexOptions.IgnoreCase);
        // + beside a string literal joins strings in T-SQL; literals are matched whole so a + inside one stays
        sql = Regex.Replace(sql, @"'(?:[^']|'')*'|\+", m => m.Value == "+"
            && (Regex.IsMatch(sql.Substring(0, m.Index), @"'\s*$") || Regex.IsMatch(sql.Substring(m.Index + 1), @"^\s*'")) ? "||" : m.Value);
        Match top = Regex.Match(sql, @"\btop\s+(\d+)\s", RegexOptions.IgnoreCase);
        if (top.Success)
        {
            sql = sql.Remove(top.Index, top.Length).TrimEnd(' ', ';', '\r', '\n') + " limit " + top.Groups[1].Value;
        }
        return sql;
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (SqliteConnection db = Open())
        {
            NetworkStream stream = client.GetStream();
            byte type;
            byte[] body;
            try
            {
                while ((body = ReadMessage(stream, out type)) != null)
                {
                    Reply reply = new Reply();
                    if (type == 0x12) reply.PreLogin();
                    else if (type == 0x10) reply.Login();
                    else if (type == 0x01) Run(db, reply, Encoding.Unicode.GetString(body, AllHeaders(body), body.Length - AllHeaders(body)), new Dictionary<string, string>(), false);
                    else if (type == 0x03) ExecuteSql(db, reply, body);
                    else reply.Done(0xFD, 0x20, 0, 0);
                    reply.Send(stream);
                }
            }
            catch (IOException)
            {
            }
        }
    }

    static byte[] ReadMessage(Stream stream, out byte type)
    {
        MemoryStream body = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        do
        {
            if (!ReadFully(stream, header, 8)) return null;
            type = header[0];
            byte[] part = new byte[(header[2] << 8 | header[3]) - 8];
            if (!ReadFully(stream, part, part.Length)) return null;
            body.Write(part, 0, part.Length);
        } while ((header[1] & 0x01) == 0);
        return body.ToArray();
    }

    // a batch or RPC body starts with ALL_HEADERS, whose first 4 bytes are its length
    static int AllHeaders(byte[] body)
    {
        return BitConverter.ToInt32(body, 0);
    }

    static bool ReadFully(Stream stream, byte[] buffer, int count)
    {
        for (int got = 0, n; got < count; got += n)
        {
            if ((n = stream.Read(buffer, got, count - got)) == 0) return false;
        }
        return true;
    }

    // RPC: sp_executesql with the statement, its declarations, then the named string values
    static void ExecuteSql(SqliteConnection db, Reply reply, byte[] body)
    {
        int p = AllHeaders(body) + 6;
        List<string> names = new List<string>();
        List<string> values = new List<string>();
        while (p < body.Length)
        {
            names.Add(Encoding.Unicode.GetString(body, p + 1, body[p] * 2));
            p += 1 + body[p] * 2 + 2;
            int max = BitConverter.ToUInt16(body, p);
            p += 7;
            MemoryStream value = new MemoryStream();
            bool isNull;
            if (max == 0xFFFF)
            {
                isNull = BitConverter.ToUInt64(body, p) == ulong.MaxValue;
                p += 8;
                while (!isNull)
                {
                    int n = BitConverter.ToInt32(body, p);
                    p += 4;
                    if (n == 0) break;
                    value.Write(body, p, n);
                    p += n;
                }
            }
            else
            {
                int n = BitConverter.ToUInt16(body, p);
                isNull = n == 0xFFFF;
                p += 2;
                if (!isNull)
                {
                    value.Write(body, p, n);
                    p += n;
                }
            }
            values.Add(isNull ? null : Encoding.Unicode.GetString(value.ToArray()));
        }
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        for (int i = 2; i < names.Count; i++) parameters[names[i]] = values[i];
        Run(db, reply, values[0], parameters, true);
    }

    static void Run(SqliteConnection db, Reply reply, string sql, Dictionary<string, string> parameters, bool proc)
    {
        byte done = proc ? (byte)0xFF : (byte)0xFD;
        int more = proc ? 0x01 : 0;
        try
        {
            using (SqliteCommand cmd = new SqliteCommand(Translate(sql), db))
            {
                foreach (KeyValuePair<string, string> parameter in parameters)
                {
                    cmd.Parameters.AddWithValue(parameter.Key, (object)parameter.Value ?? DBNull.Value);
                }
                using (SqliteDataReader rd = cmd.ExecuteReader())
                {
                    if (rd.FieldCount == 0)
                    {
                        reply.Done(done, 0x10 | more, 0xC5, Math.Max(rd.RecordsAffected, 0));
                    }
                    else
                    {
                        List<object[]> rows = new List<object[]>();
                        while (rd.Read())
                        {
                            object[] row = new object[rd.FieldCount];
                            for (int i = 0; i < row.Length; i++) row[i] = rd.IsDBNull(i) ? null : rd.GetValue(i);
                            rows.Add(row);
                        }
                        reply.Rows(rd, rows);
                        reply.Done(done, 0x10 | more, 0xC1, rows.Count);
                    }
                }
            }
        }
        catch (Exception e)
        {
            reply.Error(e.Message);
            reply.Done(done, 0x02 | more, 0, 0);
        }
        if (proc)
        {
            reply.ReturnStatus();
            reply.Done(0xFE, 0, 0xE0, 0);
        }
    }

    class Reply
    {
        MemoryStream Buffer = new MemoryStream();
        BinaryWriter W;

        public Reply()
        {
            W = new BinaryWriter(Buffer, Encoding.Unicode);
        }

        public void ReturnStatus()
        {
            W.Write((byte)0x79);
            W.Write(0);
        }

        void BVarchar(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }

        // a token whose body starts with its 2-byte length
        void Token(byte token, Action<BinaryWriter> write)
        {
            MemoryStream body = new MemoryStream();
            write(new BinaryWriter(body));
            W.Write(token);
            W.Write((ushort)body.Length);
            W.Write(body.ToArray());
        }

        public void PreLogin()
        {
            W.Write(new byte[] { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 4, 4, 0, 38, 0, 1, 0xFF,
                                 14, 0, 0, 0, 0, 0, 2, 0, 0, 0, 0, 0, 0 });
        }

        public void Login()
        {
            Token(0xE3, w => { w.Write((byte)1); BVarchar(w, "YXShop"); BVarchar(w, "master"); });
            Token(0xE3, w => w.Write(new byte[] { 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 }));
            Token(0xE3, w => { w.Write((byte)4); BVarchar(w, "4096"); BVarchar(w, "4096"); });
            Token(0xAD, w => { w.Write(new byte[] { 1, 0x74, 0, 0, 4 }); BVarchar(w, "SQL Server stand-in"); w.Write(new byte[] { 14, 0, 0, 0 }); });
            Done(0xFD, 0, 0, 0);
        }

        public void Done(byte token, int status, int command, long count)
        {
            W.Write(token);
            W.Write((ushort)status);
            W.Write((ushort)command);
            W.Write(count);
        }

        public void Error(string message)
        {
            Token(0xAA, w =>
            {
                w.Write(50000);
                w.Write((byte)1);
                w.Write((byte)16);
                w.Write((ushort)message.Length);
                w.Write(Encoding.Unicode.GetBytes(message));
                BVarchar(w, "YXShop");
                BVarchar(w, "");
                w.Write(1);
            });
        }

        // int columns as INTN, money and other numbers as FLTN, the rest (text, dates) as NVARCHAR
        public void Rows(SqliteDataReader rd, List<object[]> rows)
        {
            char[] kinds = new char[rd.FieldCount];
            W.Write((byte)0x81);
            W.Write((ushort)kinds.Length);
            for (int i = 0; i < kinds.Length; i++)
            {
                string declared = rd.GetDataTypeName(i).ToLowerInvariant();
                object sample = rows.Count > 0 ? rows[0][i] : null;
                kinds[i] = declared.Contains("int") ? 'i'
                    : Regex.IsMatch(declared, "money|decimal|numeric|float|real|double") ? 'f'
                    : declared != "" ? 's' : sample is long ? 'i' : sample is double ? 'f' : 's';
                W.Write(0);
                W.Write((ushort)0x0009);
                if (kinds[i] == 'i') W.Write(new byte[] { 0x26, 4 });
                else if (kinds[i] == 'f') W.Write(new byte[] { 0x6D, 8 });
                else W.Write(new byte[] { 0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34 });
                BVarchar(W, rd.GetName(i));
            }
            foreach (object[] row in rows)
            {
                W.Write((byte)0xD1);
                for (int i = 0; i < row.Length; i++)
                {
                    object v = row[i];
                    if (kinds[i] == 's')
                    {
                        string text = v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(v, CultureInfo.InvariantCulture);
                        W.Write((ushort)(v == null ? 0xFFFF : text.Length * 2));
                        if (v != null) W.Write(Encoding.Unicode.GetBytes(text));
                    }
                    else if (v == null) W.Write((byte)0);
                    else if (kinds[i] == 'i') { W.Write((byte)4); W.Write(Convert.ToInt32(v)); }
                    else { W.Write((byte)8); W.Write(Convert.ToDouble(v, CultureInfo.InvariantCulture)); }
                }
            }
        }

        public void Send(Stream stream)
        {
            byte[] data = Buffer.ToArray();
            byte id = 1;
            for (int off = 0; off < data.Length || off == 0; off += 4088)
            {
                int n = Math.Min(4088, data.Length - off);
                bool last = off + n >= data.Length;
                stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 }, 0, 8);
                stream.Write(data, off, n);
                if (last) break;
            }
        }
    }
}
