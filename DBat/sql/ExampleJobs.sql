-- Example projects and jobs for a first start (loaded after JobDatabase.sql).
INSERT INTO Projects (ProjectName) VALUES ('Brochures');
INSERT INTO Projects (ProjectName) VALUES ('Packaging');
INSERT INTO Jobs (ProjectID, JobName, CreationDate) VALUES (1, 'Spring catalogue', '2024-03-01 09:00:00');
INSERT INTO Jobs (ProjectID, JobName, CreationDate) VALUES (1, 'Summer flyer', GETDATE());
INSERT INTO Jobs (ProjectID, JobName, CreationDate) VALUES (2, 'Carton proof', '2025-01-15 14:30:00');
INSERT INTO Jobs (ProjectID, JobName, CreationDate) VALUES (2, 'Label run', GETDATE());
