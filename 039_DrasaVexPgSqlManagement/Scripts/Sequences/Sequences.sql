-- Sequences the server reads with nextval/setval (PFR volumes and sub-documents, CRS sheets) and the id sequences of the shared big-data tables.
create sequence b2n_seq_pfr_volume;
create sequence b2n_seq_pfr_subdoc;
create sequence b2n_seq_crs_sheet;
create sequence b2n_big_data_part_id_seq owned by b2n_big_data_part.id;
create sequence b2n_big_data_row_id_seq owned by b2n_big_data_row.id;
create sequence b2n_big_data_cell_id_seq owned by b2n_big_data_cell.id;
alter table b2n_big_data_part alter column id set default nextval('b2n_big_data_part_id_seq');
alter table b2n_big_data_row alter column id set default nextval('b2n_big_data_row_id_seq');
alter table b2n_big_data_cell alter column id set default nextval('b2n_big_data_cell_id_seq');
