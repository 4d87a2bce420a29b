-- Sample galaxy two for the SQL Server stand-in: three I/O-linked attributes, no duplicate addresses.

insert into template_definition values (1, 13, '$Area'), (2, 10, '$UserDefined'), (3, 11, '$DeviceLink');

insert into gobject values
  (1, 'Lab', null, null, 1, 1), (10, '$TempSensor', null, null, 2, 1), (20, 'PLC_Lab', 1, null, 3, 1),
  (30, 'TT1', 1, 10, 2, 1), (31, 'TT2', 1, 10, 2, 1);

insert into primitive_instance values
  (30, 1, 1, 'PV', null, null, 1), (30, 1, 2, 'Status', null, null, 1),
  (30, 1, 3, 'PV', 'alarmextension', X'111111111111111105200000000E0000004C00610062002000730061006D0070006C006500200068006F00740000006800022C010000', 1),
  (31, 1, 1, 'PV', null, null, 1);

insert into attribute_reference values
  (30, 1, 1, 'TT1', 'PLC_Lab.Fast.N7:0', 20, 0, 0), (30, 1, 2, 'TT1', 'PLC_Lab.Fast.N7:1', 20, 0, 0),
  (31, 1, 1, 'TT2', 'PLC_Lab.Fast.N7:2', 20, 0, 0);
