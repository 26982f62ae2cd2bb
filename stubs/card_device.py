#!/usr/bin/env python3
"""Stand-in for the card device: plays it on a pseudo-terminal, for trying the program here.

Usage: python3 stubs/card_device.py /tmp/ttyCARD
Type that path into the COM port box. Each line typed here is a card held to the device.
"""
import os
import select
import sys
import tty

VERSION = 'card_device stand-in 1.0'
SETS = {'00': 'URL_2', '01': 'ID', '02': 'URL', '97': 'password', '98': 'key', '99': 'mode'}
GETS = {'10': 'URL_2', '11': 'ID', '12': 'URL', '88': 'key', '89': 'mode', '87': 'password'}
LENGTHS = {'password': 4, 'key': 4, 'mode': 1}


def answer(cmd, param, stored):
    if cmd in SETS:
        name = SETS[cmd]
        if param == '' or len(param) != LENGTHS.get(name, len(param)):
            return 'GHR%s,01\r' % cmd
        stored[name] = param
        return 'GHR%s,00\r' % cmd
    if cmd == '87' and 'password' not in stored:
        return 'GHR87,\xff\xff\xff\xff\r'
    if cmd in GETS:
        return 'GHR%s,%s\r' % (cmd, stored.get(GETS[cmd], ''))
    if cmd == '86':
        return 'GHR86,%s\r' % VERSION
    return 'GHR%s,01\r' % cmd


def main():
    path = sys.argv[1]
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(path):
        os.remove(path)
    os.symlink(os.ttyname(slave), path)
    print('card device on %s' % path, flush=True)
    stored, pending, inputs = {}, b'', [master, sys.stdin]
    try:
        while True:
            for source in select.select(inputs, [], [])[0]:
                if source is sys.stdin:
                    line = sys.stdin.readline()
                    if line:
                        os.write(master, ('GHI01,%s\r' % line.rstrip('\n')).encode('latin-1'))
                    else:
                        inputs.remove(sys.stdin)
                    continue
                pending += os.read(master, 1024)
                while b'\r' in pending:
                    frame, pending = pending.split(b'\r', 1)
                    frame = frame.decode('latin-1')
                    start = frame.find('GHC')
                    if start >= 0 and len(frame) >= start + 5:
                        param = frame[start + 5:]
                        reply = answer(frame[start + 3:start + 5], param[1:] if param.startswith(',') else param, stored)
                        os.write(master, reply.encode('latin-1'))
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(path)


if __name__ == '__main__':
    main()
