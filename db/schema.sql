-- The Flow database as this program uses it: only the tables and columns that its SQL names.
CREATE TABLE flow_instance (
	id INT NOT NULL PRIMARY KEY,
	url VARCHAR(255) NOT NULL
);

CREATE TABLE flow_map (
	instanceID INT NOT NULL,
	sourceID INT NOT NULL,
	topicID INT NOT NULL,
	sourceType VARCHAR(50) NOT NULL
);

CREATE TABLE sr_users_hub (
	ID INT NOT NULL PRIMARY KEY,
	hub_name VARCHAR(255) NOT NULL
);

CREATE TABLE elc_event (
	ID INT NOT NULL PRIMARY KEY,
	name VARCHAR(255) NOT NULL,
	hubID INT NULL
);

CREATE TABLE elc_area (
	ID INT NOT NULL PRIMARY KEY,
	name VARCHAR(255) NOT NULL,
	nameShort VARCHAR(255) NOT NULL,
	notes TEXT NULL
);

CREATE TABLE elc_contest (
	ID INT NOT NULL PRIMARY KEY,
	eventID INT NOT NULL,
	areaID INT NOT NULL,
	positions INT NOT NULL,
	notes TEXT NULL,
	datafeedChar VARCHAR(50) NULL
);

CREATE TABLE elc_candidate (
	ID INT NOT NULL PRIMARY KEY,
	firstname VARCHAR(255) NULL,
	lastname VARCHAR(255) NULL,
	notes TEXT NULL,
	headshotMediaID INT NULL
);

CREATE TABLE elc_choice (
	ID INT NOT NULL PRIMARY KEY,
	contestID INT NOT NULL,
	candidateID INT NOT NULL,
	incumbent TINYINT(1) NOT NULL,
	acclaimed TINYINT(1) NOT NULL,
	datafeedChar VARCHAR(50) NULL
);

CREATE TABLE media (
	ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	media MEDIUMBLOB NOT NULL,
	width INT NULL,
	height INT NULL,
	ext VARCHAR(20) NULL,
	name VARCHAR(255) NULL
);
