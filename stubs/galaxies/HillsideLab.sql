-- Sample galaxy two for the SQL Server stand-in: three I/O-linked attributes, no duplicate addresses.
create table template_definition (template_definition_id int, category_id int, original_template_tagname text);
create table gobject (gobject_id int, tag_name text, area_gobject_id int, derived_from_gobject_id int, template_definition_id int, checked_in_package_id int);
create table primitive_instance (gobject_id int, package_id int, mx_primitive_id int, primitive_name text, extension_type text, primitive_attributes blob, checked_out_primitive_version int);
create table attribute_reference (gobject_id int, package_id int, referring_mx_primitive_id int, context_string text, reference_string text, resolved_gobject_id int, resolved_mx_primitive_id int, resolved_mx_attribute_id int);
create table object_device_linkage (gobject_id int, dio_id int, sg_mx_primitive_id int);
create table template_attribute (gobject_id int, package_id int, mx_primitive_id int, mx_attribute_id int, mx_data_type int, mx_value text);
create table internal_reference_primitive_attribute (referring_TagName text, referringPrimitiveName text, referredAttribute_full_name text);
create table owned_visual_element (gobject_id int);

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
