#!/usr/bin/env python3
"""Module stand-in: a plain stand-in for the GSM/GPRS/GPS/Bluetooth module that the program
drives with AT commands. It is not the device: it opens a pseudo-terminal, links it at a port
path, and answers what the program sends in the formats the program's parsing code reads, from
its own state and from a settings file (module.json beside it). While GPS is on it plays an NMEA
file, one burst a second. Unasked reports (RING, a remote pair request, a profile report, a
disconnect) are asked for through a control FIFO:
    ring | pair <12 hex> <name> <code> | profile <profile> <12 hex> | disc <12 hex>
Socket commands relay real UDP datagrams; DNS names resolve through the "dns" setting.
The optional "pause" setting (command: seconds) sends a reply's final OK that much later.

usage: module.py [--link PATH] [--settings FILE] [--control FIFO]
"""
import argparse, glob, json, os, re, select, socket, sys, time, tty

HERE = os.path.dirname(os.path.abspath(__file__))
OK = "\r\nOK\r\n"
ERROR = "\r\nERROR\r\n"


def free_link():
    """The first /dev/ttyUSB<n> whose number no listed port ends in (ports are found by number)."""
    used = set()
    for p in glob.glob("/dev/ttyS*") + glob.glob("/dev/ttyUSB*") + glob.glob("/dev/ttyACM*"):
        m = re.search(r"(\d+)$", p)
        if m:
            used.add(int(m.group(1)))
    n = 0
    while n in used:
        n += 1
    return "/dev/ttyUSB%d" % n


class Module:
    def __init__(self, cfg, nmea, write):
        self.cfg = cfg
        self.write = write
        self.bt_on = False
        self.bt_name = cfg["bt_name"]
        self.paired = []
        self.gps_on = False
        self.nmea = nmea
        self.burst = 0
        self.attached = False
        self.apn = None
        self.pdp_active = False
        self.sockets = {}
        self.sms_ref = 0
        self.sms_number = None
        self.pending = []          # (time, text): unasked reports still to send
        self.rx = ""

    def later(self, delay, text):
        self.pending.append((time.time() + delay, text))

    def feed(self, data):
        self.rx += data
        while True:
            if self.sms_number is not None:
                if "\x1a" not in self.rx:
                    return
                text, self.rx = self.rx.split("\x1a", 1)
                self.sms_ref += 1
                print("SMS to %s: %s" % (self.sms_number, text), flush=True)
                self.sms_number = None
                self.write("\r\n+CMGS: %d\r\n" % self.sms_ref + OK)
                continue
            if "\r" not in self.rx:
                return
            line, self.rx = self.rx.split("\r", 1)
            line = line.strip("\n ")
            if line:
                reply = self.command(line)
                pause = self.cfg.get("pause", {}).get(line.upper())
                if reply and pause and reply.endswith(OK):
                    # A slow module: the final OK comes the given seconds after the rest.
                    self.write(reply[:-len(OK)])
                    time.sleep(pause)
                    reply = OK
                if reply:
                    self.write(reply)

    def command(self, cmd):
        c = self.cfg
        u = cmd.upper()
        if u == "AT":
            return OK
        if u == "AT+CGSN":
            return "\r\n%s\r\n" % c["imei"] + OK
        if u == "AT+EGMR=0,5":
            return '\r\n+EGMR: "%s"\r\n' % c["serial"] + OK
        if u == "AT+EGMR=0,3":
            return '\r\n+EGMR: "%s"\r\n' % c["firmware"] + OK
        for tag, key in (("CGMI", "manufacturer"), ("CGMM", "model"), ("CGMR", "revision")):
            if u == "AT+" + tag:
                return "\r\n+%s: %s\r\n" % (tag, c[key]) + OK
        if u == "AT+CFUN=0":
            return OK
        if u.startswith("AT+EBT"):
            return self.bluetooth(cmd)
        act = "" if c["access_technology"] is None else ",%d" % c["access_technology"]
        if u == "AT+COPS?":
            return '\r\n+COPS: 0,2,"%s"%s\r\n' % (c["operator_numeric"], act) + OK
        if u == "AT+COPS=?":
            ops = ",".join('(%d,"%s","%s","%s",%d)' % (o["status"], o["long"], o["short"], o["numeric"], o["act"])
                           for o in c["operators"])
            return "\r\n+COPS: %s,,(0-4),(0-2)\r\n" % ops + OK
        if u == "AT+CREG=2":
            return OK
        if u == "AT+CREG?":
            return '\r\n+CREG: 2,%d,"%s","%s"%s\r\n' % (c["registration"], c["location_area_code"], c["cell_id"], act) + OK
        if u == "AT+CSQ":
            return "\r\n+CSQ: %d,99\r\n" % c["rssi"] + OK
        if u in ("AT+CGATT=1", "AT+CGATT=0"):
            self.attached = u.endswith("1")
            if not self.attached:
                self.pdp_active = False
            return OK
        m = re.match(r'AT\+EGDCONT=0,"IP","(.*)"$', cmd, re.I)
        if m:
            self.apn = m.group(1)
            return OK
        if u == "AT+ETCPIP?":
            return "\r\n+ETCPIP: 0, %d\r\n" % (1 if self.pdp_active else 0) + OK
        if u == "AT+ETCPIP=1,0":
            if not self.attached or self.apn is None:
                return ERROR
            self.pdp_active = True
            return OK
        if u == "AT+ETCPIP=0,0":
            self.pdp_active = False
            return OK
        if u.startswith("AT+EDNS=") or u.startswith("AT+ETL=") or u.startswith("AT+EIP"):
            return self.internet(cmd) if self.pdp_active else ERROR
        m = re.match(r"ATD([0-9*#+]+);$", cmd, re.I)
        if m:
            print("Dial %s" % m.group(1), flush=True)
            return OK
        if u in ("ATH", "ATA"):
            print("Hang up" if u == "ATH" else "Answer", flush=True)
            return OK
        if u in ("AT+CMGF=1",) or u.startswith("AT+CSMP="):
            return OK
        m = re.match(r'AT\+CMGS="(.*)"$', cmd, re.I)
        if m:
            self.sms_number = m.group(1)
            self.write("\r\n> ")
            return None
        if u in ("AT+EGPSC=1", "AT+EGPSC=0"):
            self.gps_on = u.endswith("1")
            return OK
        if u == "AT+EGPSC?":
            return "\r\n+EGPSC: %d\r\n" % (1 if self.gps_on else 0) + OK
        if u in ("AT+EGPSS=0", "AT+EGPSS=1"):
            if not self.gps_on:
                return ERROR
            if u.endswith("1"):
                self.burst = 0          # cold start: play from the beginning
            print("GPS %s start" % ("cold" if u.endswith("1") else "hot"), flush=True)
            return OK
        return ERROR

    def bluetooth(self, cmd):
        u = cmd.upper()
        if u == "AT+EBTPWR=1":
            self.bt_on = True
            return OK
        if u == "AT+EBTPWR=0":
            self.bt_on = False
            self.pending = [p for p in self.pending if "+EBT" not in p[1]]
            return OK
        if u == "AT+EBTADDR?":
            return "\r\n+EBTADDR:%s\r\n" % self.cfg["bt_address"] + OK
        if not self.bt_on:
            return ERROR
        if u == "AT+EBTNAME?":
            return "\r\n+EBTNAME:%s\r\n" % self.bt_name + OK
        if u.startswith("AT+EBTNAME="):
            self.bt_name = cmd[len("AT+EBTNAME="):]
            return OK
        if u == "AT+EBTVISB=1,0":
            return OK
        if u == "AT+EBTINQ":
            for i, d in enumerate(self.cfg["bt_devices"]):
                self.later(0.5 * (i + 1), "\r\n+EBTINQ:%s,%s\r\n" % (d["address"], d["name"]))
            self.later(0.5 * (len(self.cfg["bt_devices"]) + 1), "\r\n+EBTIND:1\r\n")
            return OK
        if u == "AT+EBTINQC":
            self.pending = [p for p in self.pending if "+EBTIN" not in p[1]]
            return OK
        m = re.match(r"AT\+EBTPAIR=([0-9A-F]{12}),5$", u)
        if m:
            known = any(d["address"].upper() == m.group(1) for d in self.cfg["bt_devices"])
            if known and m.group(1) not in self.paired:
                self.paired.append(m.group(1))
            self.later(0.5, "\r\n+EBTPAIRRES:%d,0,%s\r\n" % (1 if known else 0, m.group(1)))
            return OK
        if u.startswith("AT+EBTPAIRCNF="):
            print("Pair confirm %s" % cmd[len("AT+EBTPAIRCNF="):], flush=True)
            return OK
        m = re.match(r"AT\+EBTCONN=1,([0-9A-F]{12}),(\d+),(\d)$", u)
        if m:
            print("Connect %s profile %s" % (m.group(1), m.group(2)), flush=True)
            return OK
        return ERROR

    def internet(self, cmd):
        m = re.match(r'AT\+EDNS=0,"(.*)"$', cmd, re.I)
        if m:
            dns = self.cfg["dns"]
            ip = dns.get(m.group(1), dns.get("*"))
            return '\r\n+EDNS: %s,"%s"\r\n' % (ip, m.group(1)) + OK if ip else ERROR
        m = re.match(r'AT\+ETL=1,0,([01]),"([0-9.]+)",(\d+)$', cmd, re.I)
        if m:
            sid = next(i for i in range(10) if i not in self.sockets)
            s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM if m.group(1) == "1" else socket.SOCK_STREAM)
            s.settimeout(3)
            try:
                s.connect((m.group(2), int(m.group(3))))
            except OSError:
                s.close()
                return ERROR
            self.sockets[sid] = [s, b""]
            return "\r\n+ETL: %d\r\n" % sid + OK
        m = re.match(r"AT\+ETL=0,(\d)$", cmd, re.I)
        if m and int(m.group(1)) in self.sockets:
            self.sockets.pop(int(m.group(1)))[0].close()
            return OK
        m = re.match(r'AT\+EIPSEND=(\d),"([0-9A-Fa-f]*)"$', cmd)
        if m and int(m.group(1)) in self.sockets:
            entry = self.sockets[int(m.group(1))]
            try:
                entry[0].send(bytes.fromhex(m.group(2)))
                entry[1] += entry[0].recv(1500)
            except OSError:
                return ERROR
            return OK
        m = re.match(r"AT\+EIPRECV=(\d)$", cmd, re.I)
        if m and int(m.group(1)) in self.sockets:
            entry = self.sockets[int(m.group(1))]
            data, entry[1] = entry[1], b""
            return '\r\n+EIPRECV: %s,"%s"\r\n' % (m.group(1), data.hex().upper()) + OK
        return ERROR

    def control(self, line):
        w = line.split()
        if not w:
            return
        if w[0] == "ring":
            self.write("\r\nRING\r\n")
        elif w[0] == "pair" and len(w) == 4:
            self.write("\r\n+EBTPAIR:%s,%s,0,%s\r\n" % (w[1], w[2], w[3]))
        elif w[0] == "profile" and len(w) == 3:
            self.write("\r\n+EBTPRFAU:%s,%s\r\n" % (w[1], w[2]))
        elif w[0] == "disc" and len(w) == 2:
            self.write("\r\n+EBTDISC:0,%s\r\n" % w[1])
        else:
            print("unknown control: %s" % line, flush=True)

    def tick(self, now):
        due = [p for p in self.pending if p[0] <= now]
        self.pending = [p for p in self.pending if p[0] > now]
        for _, text in sorted(due):
            self.write(text)


def main():
    ap = argparse.ArgumentParser(description="Module stand-in on a pseudo-terminal.")
    ap.add_argument("--link", default=None)
    ap.add_argument("--settings", default=os.path.join(HERE, "module.json"))
    ap.add_argument("--control", default=None)
    a = ap.parse_args()
    with open(a.settings) as f:
        cfg = json.load(f)
    nmea_path = os.path.join(os.path.dirname(os.path.abspath(a.settings)), cfg["nmea"])
    with open(nmea_path) as f:
        text = "\n".join(l for l in f.read().split("\n") if not l.startswith("#"))
        nmea = [b.strip().replace("\n", "\r\n") + "\r\n" for b in text.split("\n\n") if b.strip()]
    link = a.link or free_link()

    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(link):
        os.unlink(link)
    os.symlink(os.ttyname(slave), link)
    ctl = None
    if a.control:
        if not os.path.exists(a.control):
            os.mkfifo(a.control)
        ctl = os.open(a.control, os.O_RDWR | os.O_NONBLOCK)
    print("module on %s" % link, flush=True)

    def write(text):
        os.write(master, text.encode())

    mod = Module(cfg, nmea, write)
    next_burst = time.time() + 1
    ctl_buf = ""
    try:
        while True:
            now = time.time()
            r, _, _ = select.select([master] + ([ctl] if ctl is not None else []), [], [], 0.05)
            if master in r:
                try:
                    mod.feed(os.read(master, 4096).decode("utf-8", "replace"))
                except OSError:
                    time.sleep(0.05)
            if ctl is not None and ctl in r:
                ctl_buf += os.read(ctl, 4096).decode()
                while "\n" in ctl_buf:
                    line, ctl_buf = ctl_buf.split("\n", 1)
                    mod.control(line)
            mod.tick(now)
            if now >= next_burst:
                next_burst = now + 1
                if mod.gps_on and mod.nmea:
                    write(mod.nmea[mod.burst % len(mod.nmea)])
                    mod.burst += 1
    except KeyboardInterrupt:
        pass
    finally:
        if os.path.islink(link):
            os.unlink(link)


if __name__ == "__main__":
    import signal
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    main()
