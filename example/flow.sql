-- Example rows for the flow database: one event mapped to the Flow instance stand-in serving
-- example/flow on 127.0.0.1:8081, its hub, two contests and their areas, three choices and their
-- candidates. The rows differ from the feed where Sync will change them.
INSERT INTO flow_instance (id, url) VALUES (1, 'http://127.0.0.1:8081');
INSERT INTO sr_users_hub (ID, hub_name) VALUES (1, 'Lakeside');
INSERT INTO elc_event (ID, name, hubID) VALUES (7, 'Town Election', 1);
INSERT INTO flow_map (instanceID, sourceID, topicID, sourceType) VALUES (1, 70, 7, 'electionevent');
INSERT INTO elc_area (ID, name, nameShort, notes) VALUES
	(1, 'Lakeside', 'Lakeside', NULL),
	(2, 'Ward 1', 'W1', NULL);
INSERT INTO elc_contest (ID, eventID, areaID, positions, notes, datafeedChar) VALUES
	(11, 7, 1, 1, NULL, '101'),
	(12, 7, 2, 2, 'Vote for up to three.', '102');
INSERT INTO elc_candidate (ID, firstname, lastname, notes, headshotMediaID) VALUES
	(21, 'Ann', 'Lee', NULL, NULL),
	(22, 'Bob', 'Ray', '', NULL),
	(23, 'Cy', 'Dee', '', NULL);
INSERT INTO elc_choice (ID, contestID, candidateID, incumbent, acclaimed, datafeedChar) VALUES
	(31, 11, 21, 0, 0, '1001'),
	(32, 11, 22, 0, 0, '1002'),
	(33, 12, 23, 0, 0, '1003');
