-- Application settings and values the server reads at start (AppSettingsEdit, NeedLogCommand, ClearLogEventCommand, PermConnectCommand, BigDataControlClass).
-- Also run by an update (RefsUpdate): rows that exist keep their values.
insert into b2n_settings (key, value, display_name) values
  ('SecurityMode', '0', 'Режим безопасности'),
  ('PermConnectMode', '0', 'Разрешение подключений'),
  ('NeedLogEvent', '0', 'Вести журнал событий'),
  ('ClearPeriodLog', '0', 'Срок хранения журнала событий, дней')
on conflict (key) do nothing;
insert into b2n_values (data_key, data_value) values ('BigDataWorkMode', '1') on conflict (data_key) do nothing;
