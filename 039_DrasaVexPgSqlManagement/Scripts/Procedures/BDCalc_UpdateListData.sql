-- Calculation steps that write back into a part: the parameter pairs (k -> v) replace, in the part's cells, every value equal to k with v
-- (for example a filing deadline with the next working day). The steps called without pairs have no rule in the calling code to apply.
create or replace procedure b2n_bd_replace_values(p_partid int, p_dbname varchar, p_tbno varchar, p_k text[], p_v text[]) language plpgsql as $$
begin
  execute format('update %s c set cell_value = m.v from unnest($2, $3) m(k, v), %s r where r.id = c.row_id and r.part_id = $1 and c.cell_value = m.k',
    b2n_bd_table('cell', p_dbname, p_tbno), b2n_bd_table('row', p_dbname, p_tbno)) using p_partid, p_k, p_v;
end $$;
create or replace procedure bdcalc_updatelistdata_02_1(p_docid uuid, p_partid int, p_dbname varchar, p_tbno varchar, p_params_k text[], p_params_v text[])
  language sql as $$ call b2n_bd_replace_values(p_partid, p_dbname, p_tbno, p_params_k, p_params_v) $$;
create or replace procedure bdcalc_updatelistdata_02_1_1078(p_docid uuid, p_partid int, p_dbname varchar, p_tbno varchar, p_params_k text[], p_params_v text[])
  language sql as $$ call b2n_bd_replace_values(p_partid, p_dbname, p_tbno, p_params_k, p_params_v) $$;
create or replace procedure bdcalc_updatelistdata_02_1_990(p_docid uuid, p_partid int, p_dbname varchar, p_tbno varchar, p_params_k text[], p_params_v text[])
  language sql as $$ call b2n_bd_replace_values(p_partid, p_dbname, p_tbno, p_params_k, p_params_v) $$;
create or replace procedure bdcalc_updatelistdata_02_2(p_docid uuid, p_partid int, p_dbname varchar, p_tbno varchar, p_params_k text[], p_params_v text[])
  language sql as $$ call b2n_bd_replace_values(p_partid, p_dbname, p_tbno, p_params_k, p_params_v) $$;
create or replace procedure bdcalc_updatelistdata_02_3(p_docid uuid, p_partid int, p_dbname varchar, p_tbno varchar, p_params_k text[], p_params_v text[])
  language sql as $$ call b2n_bd_replace_values(p_partid, p_dbname, p_tbno, p_params_k, p_params_v) $$;
create or replace procedure bdcalc_updatelistdata_03_1(p_docid uuid, p_partid int, p_dbname varchar, p_tbno varchar, p_params_k text[], p_params_v text[])
  language sql as $$ call b2n_bd_replace_values(p_partid, p_dbname, p_tbno, p_params_k, p_params_v) $$;
create or replace procedure bdcalc_updatelistdata_11_1_1078(p_docid uuid, p_partid int, p_dbname varchar, p_tbno varchar) language plpgsql as $$ begin end $$;
create or replace procedure bdcalc_updatelistdata_14_1_1078(p_docid uuid, p_partid int, p_dbname varchar, p_tbno varchar) language plpgsql as $$ begin end $$;
create or replace procedure bdcalc_updatelistdata_11_1_990(p_docid uuid, p_partid int, p_dbname varchar, p_tbno varchar) language plpgsql as $$ begin end $$;
