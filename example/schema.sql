-- The example's Person table and PersonByName stored procedure; setup.sh loads it into the alsafen database.
CREATE TABLE IF NOT EXISTS Person (
	ID INT NOT NULL PRIMARY KEY,
	Name VARCHAR(100) NOT NULL,
	Email VARCHAR(100)
);
INSERT IGNORE INTO Person VALUES
	(1, 'Ada', 'ada@example.org'),
	(2, 'Linus', 'linus@example.org'),
	(3, 'Grace', NULL);
DROP PROCEDURE IF EXISTS PersonByName;
CREATE PROCEDURE PersonByName(IN personName VARCHAR(100)) SELECT * FROM Person WHERE Name = personName;
