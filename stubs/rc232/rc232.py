#!/usr/bin/env python3
"""Stand-in for the RC232 radio module (no module is attached to these machines).

Usage: rc232.py LINK RMD

Opens a pseudo-terminal, links it at LINK and answers on it as a plain RC232 module:
its 128 memory cells start with the "M n DEF" values of the module data file RMD.
Configuration mode is entered when RTS is asserted (the file LINK.rts, written by
rtsline.c, reads 1) or when a line arrives on standard input (the CONFIG button).
In normal mode every radio data byte is echoed back, as a remote module would answer,
after the radio's round trip; an answer still on its way when the module enters
configuration mode is dropped.
"""
import os, random, re, select, sys, time, tty

PROMPT = b">"
# Simulated spectrum: signal strength in dBm of a few busy channels over a noise floor.
NOISE_FLOOR = -112.0
STRONG_CHANNELS = {2: -58.0, 5: -81.0, 9: -70.0, 13: -95.0}
ROUND_TRIP = 0.25   # seconds until a remote module's answer arrives


class Module:
    def __init__(self, rmd):
        self.memory = bytearray(128)
        self.scale, self.offset, self.twos = 0.5, -130.0, False
        for line in open(rmd):
            m = re.match(r"\s*M\s+(\S+)\s+DEF\s*=\s*(\S+)", line)
            if m and int(m.group(1), 0) < 128:
                self.memory[int(m.group(1), 0)] = int(m.group(2), 0)
            m = re.match(r"\s*(RSSI_SCALE_FACTOR|RSSI_OFFSET|RSSI_TWOS_COMPLEMENT)\s*=\s*(\S+)", line)
            if m and m.group(1) == "RSSI_SCALE_FACTOR":
                self.scale = float(m.group(2))
            elif m and m.group(1) == "RSSI_OFFSET":
                self.offset = float(m.group(2))
            elif m:
                self.twos = m.group(2).upper() == "TRUE"
        self.config = False
        self.command = None     # command byte waiting for its argument(s)
        self.pairs = []         # address/value bytes of an 'M' command
        self.channel = self.memory[0]
        self.power = self.memory[1]
        self.destination = self.memory[0x21]
        self.testmode = 0
        self.answers = []       # (time due, byte) of remote answers on their way

    def rssi(self):
        dbm = STRONG_CHANNELS.get(self.channel, NOISE_FLOOR) + random.uniform(-2.0, 2.0)
        raw = int(round((dbm - self.offset) / self.scale))
        if self.twos:
            return max(-128, min(127, raw)) & 0xFF
        return max(0, min(255, raw))

    def enter_config(self):
        self.config, self.command, self.pairs, self.answers = True, None, [], []
        return PROMPT

    def receive(self, byte):
        """Takes one byte from the serial line and returns the module's answer."""
        if not self.config:
            self.answers.append((time.time() + ROUND_TRIP, byte))
            return b""
        if self.command == ord("M"):
            self.pairs.append(byte)
            if len(self.pairs) % 2 == 1 and byte == 0xFF:
                for address, value in zip(self.pairs[0::2], self.pairs[1::2]):
                    if address < 128:
                        self.memory[address] = value
                self.command, self.pairs = None, []
                return PROMPT
            return b""
        if self.command is not None:
            setattr(self, {"C": "channel", "P": "power", "T": "destination"}[chr(self.command)], byte)
            self.command = None
            return PROMPT
        if byte == ord("X"):
            self.config, self.testmode = False, 0
            return b""
        if byte == ord("0"):
            return bytes(self.memory) + PROMPT
        if byte in b"MCPT":
            self.command = byte
            return PROMPT
        if byte == ord("S"):
            return bytes([self.rssi()]) + PROMPT
        if byte in b"1234":
            self.testmode = byte - ord("0")
        return PROMPT


def read_rts(path):
    try:
        with open(path) as f:
            return f.read().strip() == "1"
    except OSError:
        return False


def main():
    link, rmd = sys.argv[1], sys.argv[2]
    module = Module(rmd)
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    # As on a real line, what the module sends while no program has the port open is lost:
    # no end of the terminal stays open here, and nothing is written while the port is closed.
    os.close(slave)
    rts_path = link + ".rts"
    rts = read_rts(rts_path)
    inputs = [master, 0]
    while True:
        ready = select.select(inputs, [], [], 0.01)[0]
        # RTS is read before the line, so what the program wrote before it changed RTS is
        # taken first.
        rts_now = read_rts(rts_path)
        received, closed = b"", False
        if select.select([master], [], [], 0)[0]:
            try:
                received = os.read(master, 1024)
            except OSError:     # EIO: no program has the port open
                closed = True
                time.sleep(0.01)
        answer = b""
        for byte in received:
            answer += module.receive(byte)
        if rts_now != rts:
            rts = rts_now
            if rts:
                answer += module.enter_config()
        if 0 in ready:
            presses = os.read(0, 1024)
            if not presses:
                inputs.remove(0)
            for press in range(presses.count(b"\n")):
                answer += module.enter_config()
        due = [byte for (when, byte) in module.answers if when <= time.time()]
        module.answers = module.answers[len(due):]
        if answer + bytes(due) and not closed:
            os.write(master, answer + bytes(due))


if __name__ == "__main__":
    main()
