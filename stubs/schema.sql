-- The galaxy repository tables and columns that the program's queries use; each galaxy in
-- galaxies/ fills them.
create table template_definition (template_definition_id int, category_id int, original_template_tagname text);
create table gobject (gobject_id int, tag_name text, area_gobject_id int, derived_from_gobject_id int, template_definition_id int, checked_in_package_id int);
create table primitive_instance (gobject_id int, package_id int, mx_primitive_id int, primitive_name text, extension_type text, primitive_attributes blob, checked_out_primitive_version int);
create table attribute_reference (gobject_id int, package_id int, referring_mx_primitive_id int, context_string text, reference_string text, resolved_gobject_id int, resolved_mx_primitive_id int, resolved_mx_attribute_id int);
create table object_device_linkage (gobject_id int, dio_id int, sg_mx_primitive_id int);
create table template_attribute (gobject_id int, package_id int, mx_primitive_id int, mx_attribute_id int, mx_data_type int, mx_value text);
create table internal_reference_primitive_attribute (referring_TagName text, referringPrimitiveName text, referredAttribute_full_name text);
create table owned_visual_element (gobject_id int);
