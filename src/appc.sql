-- appc.db: the whitelist (ScanList, made from scanlist.sql) and these tables.
CREATE TABLE Updates (Path TEXT);
CREATE TABLE Java (Path TEXT, Hash TEXT);
CREATE TABLE analysisList (Hash TEXT, score REAL);
CREATE TABLE Cache (Path TEXT);
