#!/usr/bin/env python3
"""Stand-in for the ISAC weighing indicator on the serial link of the TMR program.

A pseudo-terminal in raw mode whose slave is linked at $SERIALNET_DIR/COM<n> (default folder
/tmp/serialnet, as in the SerialNET stand-in), answering the frames of ISACProtocol:
  STX 05 | 80|drop | 80|cmd | address (2 x 7 bits) | data | check (14 bits of CRC-16/ARC) | EOC 0C
Register writes (0x41) are stored and ACKed; reads (0x42) are echoed with the stored value (zero or
spaces by default, CellAssignment 0xF9 = 1). State machine (0x43 write, 0x44 read): 0 start/stop,
1 algorithm, 2 state, 3..6 values, 7 error code; writing 1 to register 0 runs the algorithm at once
and leaves 0 in register 0 and 0x80 (OK) in register 7. Zero (algorithm 2) re-zeroes the gross of
scale value1 + 1, tare (algorithm 9) takes its gross as tare; linear calibration (algorithm 1) clears
that scale's calibration points in state 0 and stores (value1, scale mV) as its next point in state 4;
the others (trim calibration, reset) only finish OK. Gross = load - zero, net = gross - tare +
ContentTare; WeightStatus is 0x10 for one second after a load change, else 8. CellError (0x113) reads the
flags of the cell whose number was last written to it. A cell carries an equal
share of each scale it is assigned to: raw mV = load share * MV_PER_LOAD, corrected = raw * trim factor
(default 1), cell gross = gross share; scale mV = load * MV_PER_LOAD.
Replies carry the drop address of the request.

Standard input, one command a line:
  <scale> <load>  or  gross <scale> <load>   put a load on scale 1..4 (its gross until a zero)
  nak <addr> [code]  /  nak sm <addr> [code] answer the next access to that register (ISAC or
                                             state machine) with NAK 0x04 and the code (default 0x81)
  set <addr> <value>                         what the device itself reads in a register, as its
                                             type holds it (e.g. set 0x98 0x1000, set 0x104 5.02)
  set 0x113 <flags> [cell]                   the CellError flags of cell 1..4 (default: all four)
  quit  (or end of input)                    stop
Start: python3 stubs/isac/isac.py [--port N]   (prints a ready line once linked)
"""
import argparse
import os
import pty
import select
import signal
import struct
import sys
import time
import tty

STX, EOC = 0x05, 0x0C
ABORT, ACK, NAK = 0x01, 0x02, 0x04
ISAC_WRITE, ISAC_READ, SM_WRITE, SM_READ = 0x41, 0x42, 0x43, 0x44
SETTLE = 1.0  # seconds the weight status reports motion after a load change

GROSS, NET, STATUS, CONTENT_TARE, CELL_ASSIGNMENT, CELL_ERROR = 0x3D, 0x41, 0x94, 0xD3, 0xF9, 0x113
CAL_MV, CAL_WEIGHT, RAW_CELL, CORRECTED_CELL, TRIM_FACTOR, CELL_GROSS, SCALE_MV = 0x15, 0x29, 0xA9, 0xC3, 0xF5, 0xFD, 0x10B
MV_PER_LOAD = 0.001  # millivolts a cell gives per unit of load
UNUSED = -3.4028234663852886e38  # float.MinValue: a calibration point not in use


def crc16(data):
    """CRC-16/ARC: reflected polynomial 0xA001, initial value 0, no final xor."""
    crc = 0
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def check_bytes(data):
    crc = crc16(data)
    lo = crc & 0xFF
    hi = (((crc >> 8) & 0x3F) << 1) | (lo >> 7)
    return bytes([lo | 0x80, hi | 0x80])


def package(drop, cmd, address=None, data=b""):
    frame = bytes([STX, 0x80 | drop, 0x80 | cmd])
    if address is not None:
        frame += encode_int(address, 2) + data
    return frame + check_bytes(frame) + bytes([EOC])


def encode_int(value, length):
    return bytes(0x80 | ((value >> (7 * i)) & 0x7F) for i in range(length))


def encode_float(value):
    return encode_int(struct.unpack("<I", struct.pack("<f", value))[0], 5)


def encode_string(text, length):
    return bytes(0x80 | ord(c) for c in text.rjust(length)[::-1])


def decode_int(data, length):
    return sum((b & 0x7F) << (7 * i) for i, b in enumerate(data[:length]))


def decode_float(data):
    if len(data) < 5 or 0x03 in data[:5]:
        return 0.0
    return struct.unpack("<f", struct.pack("<I", decode_int(data, 5) & 0xFFFFFFFF))[0]


def decode_byte(data):
    if len(data) < 2:
        return 0
    return (data[0] & 0x7F) | (0x80 if data[1] & 0x7F else 0)


def in_range(address, base, count=4):
    return base <= address < base + count


def register_type(address):
    """'b' byte, 'w' ushort, 'f' float, 'u' uint, or a string length (register map)."""
    if in_range(address, 0x01, 12):
        return 32  # ScaleName, ScaleSerialNumber, MaterialType
    if in_range(address, 0x57, 8):
        return 8  # PrimaryUnit, SecondUnit
    if address == 0x130:
        return 16  # ISACName
    if address == 0x132:
        return 32  # ISAC serial number
    if address in (0x71, 0x98):
        return "u"  # SoftwareVersion, SystemStatus
    if (in_range(address, 0x94) or in_range(address, 0xE9) or address in (0xA7, 0xB2, 0x79, 0x7B, 0x7D, 0x7F)
            or in_range(address, 0x85, 3)):
        return "w"
    if (in_range(address, 0x75) or in_range(address, 0xF9) or in_range(address, 0x47) or in_range(address, 0x119)
            or in_range(address, 0x82, 3) or in_range(address, 0x88, 3) or in_range(address, 0x91, 3)
            or address in (0x131, 0x72, 0xA2, 0xF0, 0x81, 0xE8, 0xEE, 0x113)):
        return "b"
    return "f"


def default_value(address):
    kind = register_type(address)
    if isinstance(kind, int):
        return encode_string("", kind)
    if address == CELL_ASSIGNMENT:
        return encode_int(1, 2)  # scale 1 is assigned to cell 1
    if in_range(address, CAL_WEIGHT, 20):
        return encode_float(UNUSED)
    if in_range(address, TRIM_FACTOR):
        return encode_float(1.0)
    return encode_int(0, {"b": 2, "w": 3}.get(kind, 5))


class Isac:
    def __init__(self):
        self.registers = {}  # ISAC register address -> data bytes as written
        self.state_machine = {}  # state machine address -> data bytes as written
        self.load = [0.0] * 5  # index = scale 1..4
        self.zero = [0.0] * 5
        self.tare = [0.0] * 5
        self.changed = [0.0] * 5
        self.naks = {}  # (write command, address) -> error code
        self.cell_errors = {}  # cell 1..4 -> CellError flags
        self.cal_scale = 0  # scale of the running linear calibration

    def gross(self, scale):
        return self.load[scale] - self.zero[scale]

    def cell_share(self, cell, per_scale):
        total = 0.0
        for scale in range(1, 5):
            cells = decode_byte(self.registers.get(CELL_ASSIGNMENT + scale - 1, default_value(CELL_ASSIGNMENT + scale - 1)))
            if cells & (1 << (cell - 1)):
                total += per_scale(scale) / bin(cells).count("1")
        return total

    def read_value(self, address):
        if in_range(address, RAW_CELL) or in_range(address, CORRECTED_CELL):
            cell = (address - RAW_CELL if address < CORRECTED_CELL else address - CORRECTED_CELL) + 1
            mv = self.cell_share(cell, lambda scale: self.load[scale]) * MV_PER_LOAD
            if address >= CORRECTED_CELL:
                mv *= decode_float(self.read_value(TRIM_FACTOR + cell - 1))
            return encode_float(mv)
        if in_range(address, CELL_GROSS):
            return encode_float(self.cell_share(address - CELL_GROSS + 1, self.gross))
        if in_range(address, SCALE_MV):
            return encode_float(self.load[address - SCALE_MV + 1] * MV_PER_LOAD)
        if in_range(address, GROSS):
            return encode_float(self.gross(address - GROSS + 1))
        if in_range(address, NET):
            scale = address - NET + 1
            content = decode_float(self.registers.get(CONTENT_TARE + scale - 1, b""))
            return encode_float(self.gross(scale) - self.tare[scale] + content)
        if address == CELL_ERROR:
            return encode_int(self.cell_errors.get(decode_byte(self.registers.get(CELL_ERROR, b"")), 0), 2)
        if in_range(address, STATUS):
            moving = time.monotonic() - self.changed[address - STATUS + 1] < SETTLE
            return encode_int(0x10 if moving else 8, 3)
        return self.registers.get(address, default_value(address))

    def run_algorithm(self):
        sm = self.state_machine
        algorithm = decode_byte(sm.get(1, b""))
        state = decode_byte(sm.get(2, b""))
        value = decode_float(sm.get(3, b""))
        scale = int(value) + 1
        code = 0x80
        if 1 <= scale <= 4 and state == 0:
            if algorithm == 2:
                self.zero[scale] = self.load[scale]
            elif algorithm == 9:
                self.tare[scale] = self.gross(scale)
            elif algorithm == 1:
                self.cal_scale = scale
                for point in range(5):
                    self.registers[CAL_WEIGHT + (scale - 1) * 5 + point] = encode_float(UNUSED)
        if algorithm == 1 and state == 4 and self.cal_scale:
            first = CAL_WEIGHT + (self.cal_scale - 1) * 5
            free = [a for a in range(first, first + 5) if decode_float(self.read_value(a)) == UNUSED]
            if free:
                self.registers[free[0]] = encode_float(value)
                self.registers[free[0] - CAL_WEIGHT + CAL_MV] = encode_float(self.load[self.cal_scale] * MV_PER_LOAD)
            else:
                code = 0x8C  # calibration tables were full
        sm[0] = encode_int(0, 2)
        sm[7] = encode_int(code, 2)

    def answer(self, frame):
        if len(frame) < 6 or frame[-3:-1] != check_bytes(frame[:-3]):
            return package(frame[1] & 0x7F if len(frame) > 1 else 0, NAK, 0, encode_int(0x9D, 2))
        drop, cmd = frame[1] & 0x7F, frame[2] & 0x7F
        if cmd not in (ISAC_WRITE, ISAC_READ, SM_WRITE, SM_READ) or len(frame) < 8:
            return package(drop, ABORT)
        address = decode_int(frame[3:5], 2)
        data = frame[5:-3]
        space = ISAC_WRITE if cmd in (ISAC_WRITE, ISAC_READ) else SM_WRITE
        code = self.naks.pop((space, address), None)
        if code is not None:
            return package(drop, NAK, 0, encode_int(code, 2))
        if cmd == ISAC_WRITE:
            self.registers[address] = data
        elif cmd == ISAC_READ:
            return package(drop, cmd, address, self.read_value(address))
        elif cmd == SM_WRITE:
            self.state_machine[address] = data
            if address == 0 and decode_byte(data) == 1:
                self.run_algorithm()
        else:
            return package(drop, cmd, address, self.state_machine.get(address, encode_int(0, 5)))
        return package(drop, ACK)

    def command(self, line):
        words = line.split()
        if words and words[0] == "gross":
            words = words[1:]
        if len(words) == 2 and words[0] != "nak":
            scale = int(words[0])
            if not 1 <= scale <= 4:
                raise ValueError("scale must be 1..4")
            self.load[scale] = float(words[1])
            self.changed[scale] = time.monotonic()
        elif len(words) in (3, 4) and words[0] == "set":
            address = int(words[1], 0)
            kind = register_type(address)
            if address == CELL_ERROR:
                for cell in [int(words[3])] if len(words) == 4 else range(1, 5):
                    self.cell_errors[cell] = int(words[2], 0)
            elif kind == "f":
                self.registers[address] = encode_float(float(words[2]))
            else:
                self.registers[address] = encode_int(int(words[2], 0), {"b": 2, "w": 3, "u": 5}[kind])
        elif words and words[0] == "nak":
            space = ISAC_WRITE
            if len(words) > 1 and words[1] == "sm":
                space, words = SM_WRITE, words[1:]
            self.naks[(space, int(words[1], 0))] = int(words[2], 0) if len(words) > 2 else 0x81
        else:
            raise ValueError("unknown command")


def main():
    parser = argparse.ArgumentParser(description="ISAC indicator simulator")
    parser.add_argument("--port", type=int, default=1, help="port number n of COM<n> (default 1)")
    args = parser.parse_args()
    folder = os.environ.get("SERIALNET_DIR") or "/tmp/serialnet"
    os.makedirs(folder, exist_ok=True)
    link = os.path.join(folder, "COM%d" % args.port)

    master, slave = pty.openpty()
    tty.setraw(slave)  # the slave stays open here too, so the master survives clients closing
    if os.path.islink(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print("ISAC simulator ready on %s -> %s" % (link, os.ttyname(slave)), flush=True)

    isac = Isac()
    buffer = lines = b""
    stdin = sys.stdin.fileno()
    try:
        while True:
            ready, _, _ = select.select([master, stdin], [], [])
            if stdin in ready:
                chunk = os.read(stdin, 1024)
                lines += chunk
                *done, lines = lines.split(b"\n")
                if not chunk:
                    done.append(lines)
                for line in (line.decode().strip() for line in done):
                    if line == "quit":
                        return
                    try:
                        if line:
                            isac.command(line)
                    except (ValueError, IndexError) as e:
                        print("error: %s: %s" % (line, e), file=sys.stderr, flush=True)
                if not chunk:
                    break
            if master in ready:
                buffer += os.read(master, 1024)
                while EOC in buffer:
                    end = buffer.index(EOC) + 1
                    frame = buffer[:end]
                    buffer = buffer[end:]
                    if STX in frame:
                        os.write(master, isac.answer(frame[frame.rindex(STX):]))
                if STX in buffer:
                    buffer = buffer[buffer.rindex(STX):]
                else:
                    buffer = b""
    finally:
        if os.path.islink(link) and os.readlink(link) == os.ttyname(slave):
            os.remove(link)


if __name__ == "__main__":
    main()
