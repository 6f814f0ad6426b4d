-- ScanList: in appc.db, and alone in the folder scan's temporary database temp.db.
CREATE TABLE ScanList (Path TEXT, Hash TEXT, ProtectedBit TEXT, Status TEXT, TimeStamp TEXT DEFAULT (strftime('%d/%m/%Y %H:%M:%S', 'now', 'localtime')), TrustedUpdt TEXT, PEDetect TEXT);
