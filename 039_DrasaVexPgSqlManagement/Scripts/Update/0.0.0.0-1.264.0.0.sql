-- A database made before the programs had a version (0.0.0.0): the version 1.264.0.0 becomes its actual one (UpdateDb runs the chain
-- of Update scripts from the database's version to the tool's; the reference rows follow in RefsUpdate).
update b2n_version set actual = false where actual = true;
insert into b2n_version (version_number, actual) values ('1.264.0.0', true);
