#!/usr/bin/env python3
"""Stand-in for the M-Bus to Modbus RTU gateway (a device, not rebuilt here).

It opens a pseudo-terminal, links it as /dev/ttyUSB0 (--link) so the program's port list
shows it, and answers Modbus RTU frames sent to its station address (--addr) or to 255:
  03/04  reads of the header (5005..5018) and of each meter's 50 registers from i*50+1,
         filled from the meter file (one meter a line, key=value pairs, see meters.txt);
  16     configuration bytes, stored from register 0 (--config-out writes them to a file);
  09     firmware bytes, stored from register 0 (--firmware-out), except a one-register
         write to 5009, the relay switch: while it is 1, every second each meter's M-Bus
         request REQ_UD2 and answer RSP_UD are sent as raw bytes, as the M-Bus line would.
Every write is answered with the 8-byte echo. Files written hold whole registers.
"""
import argparse, atexit, os, select, signal, struct, sys, time, tty

FLOATS = {'gw': 9, 'hw': 11, 'wc': 13, 'ssll': 15, 'ssrl': 18, 'ljll': 21, 'ljrl': 24, 'ljlengl': 27,
          'jsrrl': 30, 'ljsl': 34, 'ljql': 37, 'gzsj': 40}
CODES = {'sslldw': 17, 'ssrldw': 20, 'ljlldw': 23, 'ljrldw': 26, 'ljlengldw': 29, 'jsrrldw': 32,
         'cwm': 33, 'ljsldw': 36, 'ljqldw': 39, 'gzsjdw': 42, 'mztz': 43}


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return bytes([crc & 0xFF, crc >> 8])


def bcd(digits, n):
    """n bytes of BCD, lowest pair first."""
    digits = digits.rjust(2 * n, '0')[-2 * n:]
    return bytes(int(digits[i:i + 2], 16) for i in range(2 * n - 2, -2, -2))


def load_meters(path):
    meters = []
    for line in open(path, encoding='utf-8'):
        line = line.split('#')[0].strip()
        if line:
            meters.append(dict(kv.split('=', 1) for kv in line.split()))
    return meters


def build_registers(meters, mode, fmt):
    regs = {5006: 1, 5012: mode, 5013: len(meters), 5018: fmt}
    for i, m in enumerate(meters):
        base = i * 50 + 1
        kind = int(m.get('kind', 1))
        regs[base] = kind
        regs[base + 1] = int(m.get('type', 4))
        addr = m.get('addr', str(i + 1))
        raw = bytes([int(addr)]) if kind == 1 else bcd(addr, 4 if kind == 2 else 7)
        raw = raw.ljust(8, b'\0')
        for k in range(4):
            regs[base + 3 + k] = raw[2 * k] << 8 | raw[2 * k + 1]
        for name, off in FLOATS.items():
            f = struct.pack('>f', float(m.get(name, 0)))
            words = [f[0] << 8 | f[1], f[2] << 8 | f[3]]
            if fmt == 0:
                words.reverse()  # "float": low-order register first
            regs[base + off], regs[base + off + 1] = words
        for name, off in CODES.items():
            regs[base + off] = int(m.get(name, 0))
    return regs


def rsp_ud(i, m):
    """REQ_UD2 to the meter's primary address and the meter's RSP_UD (no data records)."""
    kind = int(m.get('kind', 1))
    addr = m.get('addr', str(i + 1))
    pri = int(m.get('pri', addr if kind == 1 else i + 1)) & 0xFF
    req = bytes([0x10, 0x7B, pri, (0x7B + pri) & 0xFF, 0x16])
    body = bytes([0x08, pri, 0x72]) + bcd(addr, 4) + b'\x43\x04' + bytes([1, int(m.get('type', 4)), i & 0xFF, 0, 0, 0])
    return req + bytes([0x68, len(body), len(body), 0x68]) + body + bytes([sum(body) & 0xFF, 0x16])


class Gateway:
    def __init__(self, args):
        self.args = args
        self.meters = load_meters(args.meters)
        self.regs = build_registers(self.meters, args.mode, args.format)
        self.stores = {16: {}, 9: {}}
        self.relay = False
        self.master, slave = os.openpty()
        tty.setraw(slave)
        self.slave = slave  # kept open so the master never sees a hang-up
        if os.path.lexists(args.link):
            os.remove(args.link)
        os.symlink(os.ttyname(slave), args.link)
        atexit.register(lambda: os.path.lexists(args.link) and os.remove(args.link))

    def reply(self, frame):
        addr, fn = frame[0], frame[1]
        start, count = frame[2] << 8 | frame[3], frame[4] << 8 | frame[5]
        if fn in (3, 4):
            data = b''.join(struct.pack('>H', self.regs.get(start + k, 0) & 0xFFFF) for k in range(count))
            body = bytes([addr, fn, len(data)]) + data
            return body + crc16(body)
        payload = frame[7:7 + frame[6]]
        if fn == 9 and start == 5009 and count == 1:
            self.relay = payload[-1:] == b'\x01'
        else:
            store = self.stores[fn]
            for k, b in enumerate(payload):
                store[2 * start + k] = b
            out = self.args.config_out if fn == 16 else self.args.firmware_out
            if out:
                with open(out, 'wb') as f:
                    f.write(bytes(store.get(k, 0) for k in range(max(store) + 1)))
        return frame[:6] + crc16(frame[:6])

    def frames(self, buf):
        """Splits complete frames off the buffer; returns (frames, rest)."""
        out = []
        while len(buf) >= 8:
            fn = buf[1]
            need = 8 if fn in (3, 4) else 9 + buf[6] if fn in (9, 16) else 0
            if need == 0 or (len(buf) >= need and crc16(buf[:need - 2]) != buf[need - 2:need]):
                buf = buf[1:]
                continue
            if len(buf) < need:
                break
            out.append(buf[:need])
            buf = buf[need:]
        return out, buf

    def run(self):
        buf, next_mbus = b'', 0
        print('gateway on %s, station %d, %d meters' % (self.args.link, self.args.addr, len(self.meters)), flush=True)
        while True:
            r, _, _ = select.select([self.master], [], [], 0.1)
            if r:
                buf += os.read(self.master, 4096)
                frames, buf = self.frames(buf)
                for fr in frames:
                    if fr[0] in (self.args.addr, 255):
                        os.write(self.master, self.reply(fr))
            if self.relay and time.time() >= next_mbus:
                next_mbus = time.time() + 1
                for i, m in enumerate(self.meters):
                    os.write(self.master, rsp_ud(i, m))


def main():
    here = os.path.dirname(os.path.abspath(__file__))
    p = argparse.ArgumentParser(description=__doc__.split('\n')[0])
    p.add_argument('--link', default='/dev/ttyUSB0', help='name to link the pseudo-terminal as')
    p.add_argument('--addr', type=int, default=1, help='Modbus station address (255 is always answered)')
    p.add_argument('--mode', type=int, default=0, help='work mode gzms: 0 reads with 03, else 04')
    p.add_argument('--format', type=int, default=0, choices=(0, 1), help='data format sjgs: 0 float, 1 float inverse')
    p.add_argument('--meters', default=os.path.join(here, 'meters.txt'), help='meter file')
    p.add_argument('--config-out', help='file to write the received configuration to')
    p.add_argument('--firmware-out', help='file to write the received firmware to')
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    try:
        Gateway(p.parse_args()).run()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
