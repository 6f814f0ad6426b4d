-- log.db: written by the enforcement service.
CREATE TABLE logTable (appName TEXT, actionTaken TEXT, Time TEXT, Pid INTEGER, ParentPath TEXT, ParentPid INTEGER, TimeInSec INTEGER, FoundIn TEXT, Hash TEXT, State TEXT);
CREATE TABLE Analysis (Path TEXT, ParentPath TEXT, ParentPid INTEGER, TimeInSec INTEGER);
CREATE TABLE Updaterlist (Path TEXT UNIQUE);
