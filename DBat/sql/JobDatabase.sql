-- Schema of DBat's job database (default name JobDatabase, see DBat.ini).
-- DatabaseVersion decides whether automatic archiving is allowed (DBVersionUpdater).
-- DatabasePassword holds the job database's password; no row or an empty value means none is set.
CREATE TABLE DatabaseVersion (Version INT NOT NULL);
CREATE TABLE DatabasePassword (Password NVARCHAR(128) NULL);
CREATE TABLE Projects (ProjectID INT IDENTITY(1,1) PRIMARY KEY, ProjectName NVARCHAR(100) NOT NULL);
CREATE TABLE Jobs (JobID INT IDENTITY(1,1) PRIMARY KEY, ProjectID INT NOT NULL, JobName NVARCHAR(100) NOT NULL, CreationDate DATETIME NOT NULL);
INSERT INTO DatabaseVersion (Version) VALUES (2);
