-- The database version: CheckAllVersionEquality (client) and UpdateDb (this tool) compare it with the programs' assembly version.
insert into b2n_version (version_number, actual) values ('1.264.0.0', true);
