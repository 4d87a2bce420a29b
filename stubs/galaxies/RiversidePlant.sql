-- Sample galaxy one for the SQL Server stand-in: 22 I/O-linked attributes in three areas and
-- one unassigned object. Every object is in package 1.

-- Categories 11 and 12 are device links; the I/O query lists attributes that refer to them.
insert into template_definition values (1, 13, '$Area'), (2, 10, '$UserDefined'), (3, 11, '$DeviceLink'), (4, 26, '$Symbol'), (5, 12, '$ProtocolClient');

insert into gobject values
  (1, 'Boiler', null, null, 1, 1), (2, 'Packing', null, null, 1, 1), (3, 'Warehouse', null, null, 1, 1),
  (10, '$TempSensor', null, null, 2, 1), (11, '$Pump', null, null, 2, 1), (12, '$Valve', null, null, 2, 1), (13, '$Level', null, null, 2, 1),
  (20, 'PLC_Boiler', 1, null, 3, 1), (21, 'PLC_Packing', 2, null, 5, 1), (22, 'PLC_Store', 3, null, 3, 1),
  (30, 'TT101', 1, 10, 2, 1), (31, 'TT102', 1, 10, 2, 1), (32, 'P101', 1, 11, 2, 1), (33, 'FV101', 1, 12, 2, 1),
  (40, 'P201', 2, 11, 2, 1), (41, 'LT201', 2, 13, 2, 1), (42, 'FV201', 2, 12, 2, 1),
  (50, 'TT900', null, 10, 2, 1),
  (60, 'LT301', 3, 13, 2, 1), (61, 'P301', 3, 11, 2, 1),
  (70, 'BoilerOverview', null, null, 4, 1);

-- Attributes (extension_type null), their alarm and history extensions, and the scan group of PLC_Packing.
insert into primitive_instance values
  (21, 1, 2, 'Fast', null, null, 1),
  (11, 1, 5, 'Fault', 'alarmextension', null, 1),
  (30, 1, 1, 'PV', null, null, 1), (30, 1, 2, 'Status', null, null, 1),
  (30, 1, 3, 'PV', 'alarmextension', X'1111111111111111051A0000000B000000540054003100300031002E00500056002E0048006900000005200000000E00000061006C00610072006D0065007800740065006E00730069006F006E00000005320000001700000042006F0069006C00650072002000740065006D0070006500720061007400750072006500200068006900670068000000680002F4010000', 2),
  (30, 1, 4, 'PV', 'alarmextension', X'1111111111111111680002010000', 1),
  (30, 1, 5, 'PV', 'historyextension', null, 1),
  (31, 1, 1, 'PV', null, null, 1), (31, 1, 2, 'Status', null, null, 1),
  (31, 1, 3, 'PV', 'alarmextension', X'111111111111111105300000001600000053007400650061006D002000740065006D0070006500720061007400750072006500200068006900670068000000680002FA000000', 1),
  (31, 1, 4, 'PV', 'historyextension', null, 1),
  (32, 1, 1, 'Cmd', null, null, 1), (32, 1, 2, 'Fault', null, null, 1), (32, 1, 3, 'Running', null, null, 1),
  (32, 1, 4, 'Fault', 'alarmextension', X'111111111111111105180000000A000000500075006D00700020006600610075006C0074000000', 1),
  (33, 1, 1, 'Cmd', null, null, 1), (33, 1, 2, 'Position', null, null, 1),
  (40, 1, 1, 'Cmd', null, null, 1), (40, 1, 2, 'Running', null, null, 1), (40, 1, 3, 'Running', 'historyextension', null, 1),
  (41, 1, 1, 'PV', null, null, 1), (41, 1, 2, 'Status', null, null, 1),
  (41, 1, 3, 'PV', 'alarmextension', X'111111111111111168000264000000', 1), (41, 1, 4, 'PV', 'historyextension', null, 1),
  (42, 1, 1, 'Cmd', null, null, 1), (42, 1, 2, 'Position', null, null, 1),
  (42, 1, 3, 'Position', 'alarmextension', X'111111111111111105140000000800000050006F0073006900740069006F006E000000050E000000050000004C0069006D00690074000000', 1),
  (50, 1, 1, 'PV', null, null, 1), (50, 1, 2, 'Status', null, null, 1),
  (60, 1, 1, 'PV', null, null, 1), (60, 1, 2, 'Status', null, null, 1), (60, 1, 3, 'PV', 'historyextension', null, 1),
  (61, 1, 1, 'Cmd', null, null, 1), (61, 1, 2, 'Fault', null, null, 1), (61, 1, 3, 'Running', null, null, 1);

-- FV101.Cmd and TT900.Status share an address that differs only in case. P201.Running is resolved
-- through its device link. The last row is a graphic symbol referring to TT101.PV.
insert into attribute_reference values
  (30, 1, 1, 'TT101', 'PLC_Boiler.Fast.N7:0', 20, 0, 0), (30, 1, 2, 'TT101', 'PLC_Boiler.Fast.N7:1', 20, 0, 0),
  (31, 1, 1, 'TT102', 'PLC_Boiler.Fast.N7:2', 20, 0, 0), (31, 1, 2, 'TT102', 'PLC_Boiler.Fast.N7:3', 20, 0, 0),
  (32, 1, 1, 'P101', 'PLC_Boiler.Fast.B3:0', 20, 0, 0), (32, 1, 2, 'P101', 'PLC_Boiler.Fast.B3:1', 20, 0, 0), (32, 1, 3, 'P101', 'PLC_Boiler.Fast.B3:2', 20, 0, 0),
  (33, 1, 1, 'FV101', 'PLC_Boiler.Fast.N7:10', 20, 0, 0), (33, 1, 2, 'FV101', 'PLC_Boiler.Fast.N7:11', 20, 0, 0),
  (40, 1, 1, 'P201', 'PLC_Packing.Slow.B3:0', 21, 0, 0), (40, 1, 2, 'P201', '---Auto---', 21, 0, 0),
  (41, 1, 1, 'LT201', 'PLC_Packing.Slow.N7:0', 21, 0, 0), (41, 1, 2, 'LT201', 'PLC_Packing.Slow.N7:1', 21, 0, 0),
  (42, 1, 1, 'FV201', 'PLC_Packing.Slow.N7:2', 21, 0, 0), (42, 1, 2, 'FV201', 'PLC_Packing.Slow.N7:3', 21, 0, 0),
  (50, 1, 1, 'TT900', 'PLC_Store.Fast.N7:0', 22, 0, 0), (50, 1, 2, 'TT900', 'plc_boiler.fast.n7:10', 20, 0, 0),
  (60, 1, 1, 'LT301', 'PLC_Store.Fast.N7:1', 22, 0, 0), (60, 1, 2, 'LT301', 'PLC_Store.Fast.N7:2', 22, 0, 0),
  (61, 1, 1, 'P301', 'PLC_Store.Fast.B3:0', 22, 0, 0), (61, 1, 2, 'P301', 'PLC_Store.Fast.B3:1', 22, 0, 0), (61, 1, 3, 'P301', 'PLC_Store.Fast.B3:2', 22, 0, 0),
  (70, 1, 0, 'BoilerOverview', 'TT101.PV', 30, 1, 1);

insert into object_device_linkage values (40, 21, 2);

-- P101.Fault has no priority in its own alarm data; its template's value (hex characters 4 to 7) gives 1000.
insert into template_attribute values (11, 1, 5, 104, 2, '0200E8030000');

insert into internal_reference_primitive_attribute values ('TT102', 'Calc.Input1', 'TT101.PV'), ('P101', '', 'TT101.PV');

insert into owned_visual_element values (70);
