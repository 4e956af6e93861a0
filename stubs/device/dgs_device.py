#!/usr/bin/env python3
"""Stand-in for the gas detector: a Modbus RTU slave that keeps holding and input registers in
memory and answers on its end of a pty pair (made by socat, see start-device.sh).

It is a register bank, not a simulation: it starts from a plain register file (one register a
line: `holding|input NUMBER VALUE`, `#` starts a comment), registers the file does not name read
as 0, written registers keep what was written and nothing else changes them. Functions 3 and 4
(read), 6 and 16 (write); the CRC is checked and sent; writes to the broadcast address 0 are
applied without an answer; requests for other addresses are ignored. Each request served is
logged on standard output.

    dgs_device.py PORT REGISTER_FILE [--address N]
"""
import argparse, os, sys, termios, tty


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return bytes((crc & 0xFF, crc >> 8))


def load(path):
    banks = {"holding": {}, "input": {}}
    with open(path) as f:
        for line in f:
            words = line.split("#")[0].split()
            if words:
                banks[words[0]][int(words[1], 0)] = int(words[2], 0) & 0xFFFF
    return banks


def frame_length(buf):
    """Length of the request at the start of buf, or 0 while it is incomplete."""
    if len(buf) < 2:
        return 0
    if buf[1] in (3, 4, 6):
        return 8 if len(buf) >= 8 else 0
    if buf[1] == 16:
        return 9 + buf[6] if len(buf) >= 7 and len(buf) >= 9 + buf[6] else 0
    return 4 if len(buf) >= 4 else 0


def serve(request, banks, address, log):
    """Applies one request; returns the answer (None for no answer)."""
    slave, function = request[0], request[1]
    if slave not in (address, 0):
        return None
    start = int.from_bytes(request[2:4], "big")
    holding = banks["holding"]
    if function in (3, 4) and slave == address:
        count = int.from_bytes(request[4:6], "big")
        bank = banks["holding" if function == 3 else "input"]
        log(f"addr {slave} fc {function} read {'holding' if function == 3 else 'input'} {start} count {count}")
        data = b"".join(bank.get(start + i, 0).to_bytes(2, "big") for i in range(count))
        answer = bytes((slave, function, 2 * count)) + data
    elif function == 6:
        holding[start] = int.from_bytes(request[4:6], "big")
        log(f"addr {slave} fc 6 write holding {start} = {holding[start]}")
        answer = request[:6]
    elif function == 16:
        count = int.from_bytes(request[4:6], "big")
        values = [int.from_bytes(request[7 + 2 * i:9 + 2 * i], "big") for i in range(count)]
        for i, value in enumerate(values):
            holding[start + i] = value
        log(f"addr {slave} fc 16 write holding {start} = {' '.join(map(str, values))}")
        answer = request[:6]
    else:
        log(f"addr {slave} fc {function} not supported")
        answer = bytes((slave, function | 0x80, 1))
    return None if slave == 0 else answer + crc16(answer)


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("port")
    parser.add_argument("registers")
    parser.add_argument("--address", type=int, default=1)
    args = parser.parse_args()
    banks = load(args.registers)

    def log(text):
        print(text, flush=True)

    fd = os.open(args.port, os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd)
    log(f"device {args.address} on {args.port} from {args.registers}")
    buf = b""
    while True:
        data = os.read(fd, 256)
        if not data:
            break
        buf += data
        while (length := frame_length(buf)):
            request, buf = buf[:length], buf[length:]
            if crc16(request[:-2]) != request[-2:]:
                log("CRC error, frame dropped")
                buf = b""
                break
            answer = serve(request, banks, args.address, log)
            if answer:
                os.write(fd, answer)


if __name__ == "__main__":
    main()
