#!/usr/bin/env python3
"""Stand-in for the AutoStop Mini+ data logger on a serial port.

Opens a pseudo-terminal, links its slave as COMn in the given folder (Mono's SerialPort opens
PortName as a path, so a program started in that folder opens it as port COMn), and answers the
download wizard's commands from the tests in a JSON file (tests.json beside this file unless
--tests names another):

  INIT_MINI+DATALOGGER   -> Ready>
  TESTLIST               -> the 12 header lines, then 7 lines per stored test
  DATALOG + mask line    -> the header, then per test whose mask digit is 1: its 27 summary
                            lines and 5 lines per sample

Commands are plain text ending in CR: a line is a command only when it is exactly the command's
text, and anything else is ignored. Every reply line ends in CR and a reply is written in one go.
"""
import argparse
import json
import os
import pty
import signal
import sys
import tty

SAMPLE_INTERVAL = 0.00625   # seconds between samples, as the program reads M2 firmware


def number(value, places=3):
    return f"{value:.{places}f}"


def header(device, records, stored):
    return [device["firmwareId"], device["firmwareVersion"], device["firmwareSuffix"],
            device["serialNumber"], device["calibrationDate"], device["calibrationDue"],
            device["accelerationUnits"], device["units"], device["noiseThreshold"],
            device["testsSinceCalibration"], str(records), str(stored)]


def summary(test):
    """The 27 summary lines, in the order of the program's fields 0 to 26."""
    samples = test["samples"]
    column = lambda i: [s[i] for s in samples]
    average = lambda values: sum(values) / len(values)
    ratio = abs(test["sideShift"]) / test["stoppingDistance"] * 100
    return [test["date"], test["time"], test["examiner"], test["customer"], test["registration"],
            number(average(column(0))), number(max(column(0))),
            number(average(column(1))), number(max(column(1), key=abs)),
            number(average(column(2))), number(max(column(2), key=abs)),
            number(test["mfdd"], 2), number(test["speed"], 1), number(test["stoppingDistance"], 2),
            number(test["sideShift"], 2), number(ratio, 2), number(len(samples) * SAMPLE_INTERVAL, 2),
            number(test["srv36"], 2), number(test["srv36Max"], 2),
            "01" if test["method"] == "SRV36" else "00", str(test["vehicleType"]),
            str(test["limitIndex"]), test["category"], number(test["limit"], 2),
            str(test["latitude"]), str(test["longitude"]), str(len(samples))]


def test_list(data):
    lines = header(data["device"], len(data["tests"]), len(data["tests"]))
    for test in data["tests"]:
        lines += [test["date"], test["time"], test["examiner"], test["customer"],
                  test["registration"], str(test["vehicleType"]), str(len(test["samples"]))]
    return lines


def data_log(data, mask):
    chosen = [test for test, digit in zip(data["tests"], mask) if digit == "1"]
    lines = header(data["device"], len(chosen), len(data["tests"]))
    for test in chosen:
        lines += summary(test)
        for i, (forward, lateral, vertical, displacement) in enumerate(test["samples"]):
            lines += [number(forward), number(lateral), number(vertical), number(displacement),
                      number(i * SAMPLE_INTERVAL, 4)]
    return lines


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", default="COM1", help="the port's name (default COM1)")
    parser.add_argument("--dir", default=".", help="the folder the program starts in")
    parser.add_argument("--tests", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "tests.json"))
    args = parser.parse_args()
    with open(args.tests) as file:
        data = json.load(file)

    master, slave = pty.openpty()
    tty.setraw(slave)   # no echo and no CR translation until the program sets its own modes
    link = os.path.join(args.dir, args.port)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print(f"device on {link} -> {os.ttyname(slave)}, {len(data['tests'])} tests", flush=True)

    def reply(lines):
        out = "".join(line + "\r" for line in lines).encode("latin-1")
        while out:
            out = out[os.write(master, out):]

    received = b""
    awaiting_mask = False
    try:
        while True:
            received += os.read(master, 4096)
            while b"\r" in received:
                line, received = received.split(b"\r", 1)
                text = line.decode("latin-1")
                if awaiting_mask:
                    awaiting_mask = False
                    reply(data_log(data, text))
                elif text == "INIT_MINI+DATALOGGER":
                    reply(["Ready>"])
                elif text == "TESTLIST":
                    reply(test_list(data))
                elif text == "DATALOG":
                    awaiting_mask = True
    finally:
        if os.path.islink(link):
            os.remove(link)


if __name__ == "__main__":
    main()
