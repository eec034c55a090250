#!/usr/bin/env python3
"""Stand-in for the twelve-relay module (not the module's firmware).

A plain Modbus RTU slave written from the register map that QUARIRIXClass reads and writes. It sits
on the far end of a pseudo-terminal whose other end is linked at a name that SerialPort.GetPortNames
lists (default /dev/ttyUSB9), answers 0x03, 0x06 and 0x10, keeps every register, and refuses a
register outside the map with exception 2 and a bad address or baud index with exception 3. It
counts relay switches, sets fault bits at the switch limit, follows a new address and baud index,
and clears the counters on service command 1. It runs no scripts and no timers: a line
"REGISTER VALUE" on standard input sets a register, as the module's own scripts and timers would.
A request sent at a speed other than the module's baud index is not answered, as on a real line.
With --busy it answers every request with exception 6, as a module busy with its own work.

    python3 stubs/relay_module.py [--port /dev/ttyUSB9] [--address 1] [--error-count 0] [--busy]
"""
import argparse
import atexit
import os
import select
import signal
import sys
import termios
import tty

BAUD = [termios.B2400, termios.B4800, termios.B9600, termios.B19200, termios.B38400, termios.B57600, termios.B115200]
MAP = set(range(0, 76)) | set(range(94, 105))


def crc16(data):
    crc = 0xFFFF
    for byte in data:
        crc ^= byte
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return bytes([crc & 0xFF, crc >> 8])


class Module:
    def __init__(self, args):
        r = self.reg = [0] * 105
        r[26], r[27] = args.switch_limit >> 16, args.switch_limit & 0xFFFF
        r[63] = r[66] = 4095                          # разрешение ШИМ
        r[64] = r[67] = 10                            # время ШИМ, 1.0 с
        name = args.name.encode("cp1251")[:12].ljust(12, b"\0")
        for i in range(6):
            r[68 + i] = (name[2 * i] << 8) | name[2 * i + 1]
        r[75] = args.error_count
        r[94], r[95], r[96], r[97] = 258, 0x0105, 0x0F03, 2024   # сборка, версия 1.05, 15.03.2024
        r[98] = args.modification
        r[99], r[100] = args.serial >> 16, args.serial & 0xFFFF
        r[101], r[102] = args.address, args.baud
        self.busy = args.busy

    def write(self, reg, value):
        """Writes one register; returns an exception code or 0."""
        if (reg == 101 and not 1 <= value <= 247) or (reg == 102 and value > 6):
            return 3
        if reg == 0:
            changed = (self.reg[0] ^ value) & 0x0FFF
            for i in range(12):
                if changed >> i & 1:
                    count = ((self.reg[1 + 2 * i] << 16) | self.reg[2 + 2 * i]) + 1
                    self.reg[1 + 2 * i], self.reg[2 + 2 * i] = count >> 16 & 0xFFFF, count & 0xFFFF
                    if count >= (self.reg[26] << 16) | self.reg[27]:
                        self.reg[25] |= 1 << i
        if reg == 104 and value == 1:
            self.reg[1:26] = [0] * 25
        self.reg[reg] = value
        return 0

    def answer(self, frame):
        """Answer to one request frame with a valid CRC, or None when it is not for this module."""
        address, function = frame[0], frame[1]
        if address != self.reg[101]:
            return None
        if self.busy:
            return self.error(address, function, 6)
        start = (frame[2] << 8) | frame[3]
        if function == 0x03:
            count = (frame[4] << 8) | frame[5]
        elif function == 0x06:
            count, values = 1, [(frame[4] << 8) | frame[5]]
        elif function == 0x10:
            count = (frame[4] << 8) | frame[5]
            values = [(frame[7 + 2 * i] << 8) | frame[8 + 2 * i] for i in range(count)]
        else:
            return self.error(address, function, 1)
        if count < 1 or any(reg not in MAP for reg in range(start, start + count)):
            return self.error(address, function, 2)
        if function == 0x03:
            data = b"".join(self.reg[reg].to_bytes(2, "big") for reg in range(start, start + count))
            reply = bytes([address, function, len(data)]) + data
        else:
            for i, value in enumerate(values):
                code = self.write(start + i, value)
                if code:
                    return self.error(address, function, code)
            reply = bytes(frame[:6])
        return reply + crc16(reply)

    @staticmethod
    def error(address, function, code):
        reply = bytes([address, function | 0x80, code])
        return reply + crc16(reply)


def frame_length(buffer):
    """Length of the request at the head of the buffer, or None while it is still unknown."""
    if len(buffer) < 2:
        return None
    if buffer[1] == 0x10:
        return 9 + buffer[6] if len(buffer) >= 7 else None
    return 8


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", default="/dev/ttyUSB9")
    parser.add_argument("--address", type=int, default=1)
    parser.add_argument("--error-count", type=int, default=0)
    parser.add_argument("--baud", type=int, default=3, help="baud index 0..6")
    parser.add_argument("--serial", type=int, default=1234567)
    parser.add_argument("--name", default="Модуль реле")
    parser.add_argument("--switch-limit", type=int, default=100000)
    parser.add_argument("--modification", type=int, default=3)
    parser.add_argument("--busy", action="store_true")
    args = parser.parse_args()

    module = Module(args)
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(args.port):
        os.unlink(args.port)
    os.symlink(os.ttyname(slave), args.port)
    atexit.register(os.unlink, args.port)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print("ready", args.port, flush=True)

    inputs = [master, sys.stdin]
    buffer = command = b""
    while True:
        ready = select.select(inputs, [], [], 0.05)[0]
        if sys.stdin in ready:
            data = os.read(sys.stdin.fileno(), 4096)
            if not data:
                inputs.remove(sys.stdin)
            command += data
            while b"\n" in command:
                line, command = command.split(b"\n", 1)
                if line.split():
                    reg, value = (int(x, 0) for x in line.split())
                    module.write(reg, value)
        if master not in ready:
            buffer = b""                              # пауза на линии: начало нового запроса
            continue
        buffer += os.read(master, 512)
        while frame_length(buffer) and len(buffer) >= frame_length(buffer):
            frame, buffer = buffer[:frame_length(buffer)], buffer[frame_length(buffer):]
            if crc16(frame[:-2]) != frame[-2:]:
                buffer = b""
                break
            if termios.tcgetattr(slave)[4] != BAUD[module.reg[102]]:
                continue                              # другая скорость: модуль не принял запрос
            reply = module.answer(frame)
            if reply:
                os.write(master, reply)


if __name__ == "__main__":
    main()
