#!/usr/bin/env python3
"""Stand-in for the SQL Server that holds the galaxy repository databases.

SQL Server can't be had here. This small server speaks enough TDS 7.4 for the program's own
SqlClient code (PRELOGIN without encryption, LOGIN7, SQL batches and RPC sp_executesql with
parameters) and runs the program's T-SQL on SQLite. Each database is an in-memory SQLite
database built from stubs/schema.sql and stubs/galaxies/<NAME>.sql at login; sys.databases lists them.
Only general rewrites that SQLite needs are made; no query is answered from a fixed table.

Usage: python3 sqlserver.py PORT USER PASSWORD
"""
import glob
import os
import re
import socketserver
import sqlite3
import struct
import sys

HERE = os.path.dirname(os.path.abspath(__file__))
GALAXIES = {os.path.basename(p)[:-4]: p for p in sorted(glob.glob(os.path.join(HERE, 'galaxies', '*.sql')))}
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
PACKET_SIZE = 4096


def scope_end(sql, pos):
    """Index of the ')' that closes the scope holding pos, or the end of the text."""
    depth, quoted = 0, False
    for i in range(pos, len(sql)):
        c = sql[i]
        if c == "'":
            quoted = not quoted
        elif quoted:
            continue
        elif c == '(':
            depth += 1
        elif c == ')':
            if depth == 0:
                return i
            depth -= 1
    return len(sql)


def translate(sql):
    """Rewrites T-SQL into the SQLite dialect."""
    while True:  # select top n ... -> select ... limit n, at the end of that select's scope
        m = re.search(r'\bselect\s+top\s*\(?\s*(\d+)\s*\)?\s', sql, re.I)
        if not m:
            break
        end = scope_end(sql, m.end())
        sql = sql[:m.start()] + 'select ' + sql[m.end():end] + ' limit ' + m.group(1) + sql[end:]
    while True:  # convert(varchar(max), cast(x as varbinary(max)), 2) -> upper-case hex of x
        m = re.search(r'\bconvert\s*\(\s*varchar\s*\(\s*max\s*\)\s*,\s*cast\s*\(', sql, re.I)
        if not m:
            break
        end = scope_end(sql, m.end())
        inner = re.sub(r'\s+as\s+varbinary\s*\(\s*max\s*\)\s*$', '', sql[m.end():end], flags=re.I)
        tail = re.match(r'\)\s*,\s*2\s*\)', sql[end:])
        sql = sql[:m.start()] + 'upper(hex(' + inner + '))' + sql[end + tail.end():]
    sql = re.sub(r'\bisnull\s*\(', 'ifnull(', sql, flags=re.I)
    # '+' next to a string literal joins strings
    return re.sub(r"\+(\s*')", r'||\1', re.sub(r"('\s*)\+", r'\1||', sql))


def open_database(name):
    db = sqlite3.connect(':memory:', check_same_thread=False)
    db.create_function('len', 1, lambda s: None if s is None else len(str(s).rstrip(' ')))
    db.create_function('concat', -1, lambda *a: ''.join('' if v is None else str(v) for v in a))
    db.execute("attach ':memory:' as sys")
    db.execute('create table sys.databases (name text, database_id int)')
    db.executemany('insert into sys.databases values (?, ?)', [(n, 5 + i) for i, n in enumerate(GALAXIES)])
    if name in GALAXIES:
        for script in (os.path.join(HERE, 'schema.sql'), GALAXIES[name]):
            with open(script, encoding='utf-8') as f:
                db.executescript(f.read())
    return db


def b_varchar(s):
    return bytes([len(s)]) + s.encode('utf-16-le')


def us_varchar(s):
    return struct.pack('<H', len(s)) + s.encode('utf-16-le')


def done(rows=None, status=0):
    return struct.pack('<BHHQ', 0xFD, status | (0x10 if rows is not None else 0), 0xC1, rows or 0)


def error(number, message, cls=16):
    body = struct.pack('<iBB', number, 1, cls) + us_varchar(message) + b_varchar('SQLSTUB') + b_varchar('') + struct.pack('<i', 1)
    return struct.pack('<BH', 0xAA, len(body)) + body


def env_change(kind, new, old):
    body = bytes([kind]) + new + old
    return struct.pack('<BH', 0xE3, len(body)) + body


def result_set(cursor):
    """COLMETADATA and ROW tokens; each column's type comes from its values."""
    rows = cursor.fetchall()
    out = bytearray(struct.pack('<BH', 0x81, len(cursor.description)))
    kinds = []
    for c, col in enumerate(cursor.description):
        values = {type(r[c]) for r in rows if r[c] is not None}
        kind = 'int' if values == {int} else 'float' if values and values <= {int, float} else 'bytes' if values == {bytes} else 'str'
        kinds.append(kind)
        out += struct.pack('<IH', 0, 0x0001)
        out += {'int': b'\x26\x08', 'float': b'\x6D\x08', 'bytes': b'\xA5\x40\x1F', 'str': b'\xE7\x40\x1F' + COLLATION}[kind]
        out += b_varchar(col[0])
    for r in rows:
        out.append(0xD1)
        for kind, v in zip(kinds, r):
            if kind in ('int', 'float'):
                out += b'\x00' if v is None else b'\x08' + struct.pack('<q' if kind == 'int' else '<d', v)
            elif v is None:
                out += b'\xFF\xFF'
            else:
                data = v if kind == 'bytes' else str(v).encode('utf-16-le')
                out += struct.pack('<H', len(data)) + data
    return bytes(out) + done(len(rows))


class Reader:
    def __init__(self, data, pos=0):
        self.data, self.pos = data, pos

    def take(self, n):
        self.pos += n
        return self.data[self.pos - n:self.pos]

    def unpack(self, fmt):
        return struct.unpack(fmt, self.take(struct.calcsize(fmt)))

    def plp(self):
        total, = self.unpack('<Q')
        if total == 0xFFFFFFFFFFFFFFFF:
            return None
        chunks = b''
        while True:
            n, = self.unpack('<I')
            if n == 0:
                return chunks
            chunks += self.take(n)

    def param(self):
        """One RPC parameter: its name and value. The program sends only nvarchar parameters."""
        name = self.take(self.unpack('<B')[0] * 2).decode('utf-16-le')
        self.take(1)
        t, maxlen = self.unpack('<BH')
        if t != 0xE7:
            raise ValueError('parameter type 0x%02X is not supported' % t)
        self.take(5)
        if maxlen == 0xFFFF:
            data = self.plp()
        else:
            n, = self.unpack('<H')
            data = None if n == 0xFFFF else self.take(n)
        return name, None if data is None else data.decode('utf-16-le')


class Handler(socketserver.BaseRequestHandler):
    def read_message(self):
        kind, payload = None, b''
        while True:
            header = self.recv_exact(8)
            if header is None:
                return None, None
            kind, status, length = struct.unpack('>BBH', header[:4])
            payload += self.recv_exact(length - 8)
            if status & 0x01:
                return kind, payload

    def recv_exact(self, n):
        data = b''
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, kind, data):
        chunks = [data[i:i + PACKET_SIZE - 8] for i in range(0, len(data), PACKET_SIZE - 8)] or [b'']
        for n, chunk in enumerate(chunks):
            last = 0x01 if n == len(chunks) - 1 else 0x00
            self.request.sendall(struct.pack('>BBHHBB', kind, last, len(chunk) + 8, 0, (n + 1) % 256, 0) + chunk)

    def handle(self):
        self.db = None
        while True:
            kind, payload = self.read_message()
            if kind is None:
                return
            if kind == 0x12:
                self.prelogin()
            elif kind == 0x10:
                if not self.login(payload):
                    return
            elif kind in (0x01, 0x03):
                self.send(0x04, self.execute(payload, kind == 0x03))

    def prelogin(self):
        options = [(0x00, bytes([11, 0, 0, 0, 0, 0])), (0x01, b'\x02'), (0x02, b'\x00'), (0x03, b''), (0x04, b'\x00')]
        offset, head, body = 5 * len(options) + 1, b'', b''
        for token, data in options:
            head += struct.pack('>BHH', token, offset + len(body), len(data))
            body += data
        self.send(0x04, head + b'\xFF' + body)

    def login(self, payload):
        def field(at):
            ib, cch = struct.unpack('<HH', payload[at:at + 4])
            return payload[ib:ib + 2 * cch]
        user = field(40).decode('utf-16-le')
        password = bytes((((b ^ 0xA5) << 4) & 0xF0) | ((b ^ 0xA5) >> 4) for b in field(44)).decode('utf-16-le')
        database = field(68).decode('utf-16-le') or 'master'
        if (user, password) != (self.server.user, self.server.password):
            self.send(0x04, error(18456, "Login failed for user '%s'." % user, 14) + done(status=0x02))
            return False
        name = next((n for n in GALAXIES if n.lower() == database.lower()), database)
        if name not in GALAXIES and name.lower() != 'master':
            self.send(0x04, error(4060, 'Cannot open database "%s" requested by the login. The login failed.' % database, 11) + done(status=0x02))
            return False
        self.db = open_database(name)
        ack = b'\x01' + bytes([0x74, 0x00, 0x00, 0x04]) + b_varchar('SQL stand-in') + bytes([11, 0, 0, 0])
        self.send(0x04, env_change(1, b_varchar(name), b_varchar('master'))
                  + env_change(7, bytes([5]) + COLLATION, b'\x00')
                  + env_change(4, b_varchar(str(PACKET_SIZE)), b_varchar(str(PACKET_SIZE)))
                  + struct.pack('<BH', 0xAD, len(ack)) + ack + done())
        return True

    def execute(self, payload, rpc):
        try:
            r = Reader(payload, struct.unpack('<I', payload[:4])[0])
            if rpc:
                n, = r.unpack('<H')
                proc = r.unpack('<H')[0] if n == 0xFFFF else r.take(2 * n).decode('utf-16-le')
                if proc not in (10, 'sp_executesql'):
                    raise ValueError('only sp_executesql is supported')
                r.take(2)
                sql = r.param()[1]
                params = {}
                if r.pos < len(payload):
                    r.param()
                while r.pos < len(payload):
                    name, value = r.param()
                    params[name.lstrip('@')] = value
            else:
                sql, params = payload[r.pos:].decode('utf-16-le'), {}
            cursor = self.db.execute(translate(sql), params)
            if cursor.description:
                return result_set(cursor)
            return done(max(cursor.rowcount, 0))
        except Exception as e:  # the statement fails: its message goes back as an error
            return error(50000, str(e)) + done(status=0x02)


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == '__main__':
    server = Server(('127.0.0.1', int(sys.argv[1])), Handler)
    server.user, server.password = sys.argv[2], sys.argv[3]
    print('SQL Server stand-in on 127.0.0.1,%s with %s' % (sys.argv[1], ', '.join(GALAXIES)), flush=True)
    server.serve_forever()
