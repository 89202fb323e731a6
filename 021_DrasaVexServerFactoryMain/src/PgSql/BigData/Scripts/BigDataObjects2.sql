create table b2n_big_data_part_@TBNAME@ (id serial primary key, code varchar(20), document_id uuid);
create table b2n_big_data_row_@TBNAME@ (id serial primary key, part_id int4, parent_cell_id int8);
create table b2n_big_data_cell_@TBNAME@ (id bigserial primary key, row_id int4, col_num int2, cell_value varchar(500), isedited bool);
create index b2n_big_data_part_@TBNAME@_doc on b2n_big_data_part_@TBNAME@ (document_id);
create index b2n_big_data_row_@TBNAME@_part on b2n_big_data_row_@TBNAME@ (part_id);
create index b2n_big_data_cell_@TBNAME@_row on b2n_big_data_cell_@TBNAME@ (row_id);
