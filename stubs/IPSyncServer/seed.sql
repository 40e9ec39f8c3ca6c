-- Seed data of the IPSync stand-in: loaded into its store (store/store.sdf beside the server)
-- the first time it starts. Replace this file, and delete the store, to serve other data.
-- Passwords are plain here: the server sends them to the device as PelmeviaCrypt.Encrypt text.

INSERT INTO db_version (version) VALUES ('1.0');

-- company 1, Professional licence (license_id 2), one licensed mobile user
INSERT INTO company (company_id, license_id, company, email, record_status, licensed_users) VALUES (1, 2, 'Example Mail Services', 'mailroom@example.org', 1, 1);
INSERT INTO company_options (company_id, signature_required, serialized_number, record_status, time_mobile_data_stale, log_level, mobile_time_out, recipient_mode) VALUES (1, 1, 0, 1, 480, 1, 30, 3);

-- sync logins of the devices: login, password, company, user, admin
-- device1 is covered by the company's one licence, device2 is not (-52914)
INSERT INTO ipsync_users (login, password, company_id, user_id, is_admin) VALUES ('device1', 'sync1', 1, 1, 1);
INSERT INTO ipsync_users (login, password, company_id, user_id, is_admin) VALUES ('device2', 'sync2', 1, 1, 1);

INSERT INTO security_privileges (security_code, description, company_id) VALUES ('mobility', 'Log on to the mobile device', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('admin', 'Administrator', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('receive', 'Receive packages', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('enroute', 'Move packages enroute', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('hold', 'Hold packages', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('delivery', 'Deliver packages', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('recipient_new', 'Add recipients', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('recipient_edit', 'Edit recipients', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('location_new', 'Add locations', 1);

INSERT INTO user_groups (group_id, group_name, group_description, record_status, company_id) VALUES (1, 'Administrators', 'Everything', 1, 1);
INSERT INTO user_groups (group_id, group_name, group_description, record_status, company_id) VALUES (2, 'Mail Clerks', 'Mobile package handling', 1, 1);
INSERT INTO user_groups (group_id, group_name, group_description, record_status, company_id) VALUES (3, 'Desk Staff', 'No mobile log on', 1, 1);
INSERT INTO user_groups (group_id, group_name, group_description, record_status, company_id) VALUES (4, 'Couriers', 'Receive only', 1, 1);

INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (1, 'admin', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (1, 'mobility', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (1, 'receive', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (1, 'enroute', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (1, 'hold', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (1, 'delivery', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (1, 'recipient_new', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (1, 'recipient_edit', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (1, 'location_new', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (2, 'mobility', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (2, 'receive', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (2, 'enroute', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (2, 'hold', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (2, 'delivery', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (2, 'recipient_new', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (3, 'receive', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (4, 'mobility', 1, 1);
INSERT INTO user_group_privileges (group_id, security_code, record_status, company_id) VALUES (4, 'receive', 1, 1);

-- users: log on to the device, and admin also to the desktop installer
INSERT INTO users (user_id, last_name, first_name, user_logon, user_password, email, group_id, record_status, company_id) VALUES (1, 'Admin', 'Alex', 'admin', 'admin', 'admin@example.org', 1, 1, 1);
INSERT INTO users (user_id, last_name, first_name, user_logon, user_password, email, group_id, record_status, company_id) VALUES (2, 'Clerk', 'Casey', 'clerk', 'clerk', 'clerk@example.org', 2, 1, 1);
INSERT INTO users (user_id, last_name, first_name, user_logon, user_password, email, group_id, record_status, company_id) VALUES (3, 'Desk', 'Dana', 'desk', 'desk', 'desk@example.org', 3, 1, 1);
INSERT INTO users (user_id, last_name, first_name, user_logon, user_password, email, group_id, record_status, company_id) VALUES (4, 'Courier', 'Cory', 'courier', 'courier', 'courier@example.org', 4, 1, 1);

INSERT INTO carrier (carrier_id, carrier_name, description, company_id, record_status) VALUES (1, 'UPS', 'United Parcel Service', 1, 1);
INSERT INTO carrier (carrier_id, carrier_name, description, company_id, record_status) VALUES (2, 'FedEx', 'Federal Express', 1, 1);
INSERT INTO carrier (carrier_id, carrier_name, description, company_id, record_status) VALUES (3, 'USPS', 'Postal Service', 1, 1);

INSERT INTO sites (site_id, site_name, description, record_status, company_id) VALUES (1, 'Main Campus', 'Head office', 1, 1);
INSERT INTO location (location_id, site_id, description, code, default_location, record_status, company_id) VALUES (1, 1, 'Mail Room', 'MR', 'True', 1, 1);
INSERT INTO location (location_id, site_id, description, code, default_location, record_status, company_id) VALUES (2, 1, 'Building A Reception', 'BA', 'False', 1, 1);
INSERT INTO location (location_id, site_id, description, code, default_location, record_status, company_id) VALUES (3, 1, 'Building B Reception', 'BB', 'False', 1, 1);

INSERT INTO route (route_id, route_name, route_description, company_id, record_status) VALUES (1, 'Morning Route', 'Buildings A and B', 1, 1);
INSERT INTO route_stop (route_id, location_id, position, company_id) VALUES (1, 2, 1, 1);
INSERT INTO route_stop (route_id, location_id, position, company_id) VALUES (1, 3, 2, 1);

INSERT INTO recipient (recipient_id, first_name, last_name, email, department, site_id, location_id, record_status, company_id, edit_status, recipient_type) VALUES (1, 'Ann', 'Lee', 'ann.lee@example.org', 'Finance', 1, 2, 1, 1, 0, 3);
INSERT INTO recipient (recipient_id, first_name, last_name, email, department, site_id, location_id, record_status, company_id, edit_status, recipient_type) VALUES (2, 'Bob', 'Ray', 'bob.ray@example.org', 'Legal', 1, 3, 1, 1, 0, 3);

-- field labels (label_name is a Field name) and the professional company's own wording
INSERT INTO label (label_id, label_name, label, record_status) VALUES (1, 'package', 'Package', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (2, 'trackingNumber', 'Tracking #', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (3, 'receive', 'Receive', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (4, 'deliver', 'Deliver', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (5, 'enroute', 'Enroute', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (6, 'hold', 'Hold', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (7, 'site', 'Site', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (8, 'location', 'Location', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (9, 'route', 'Route', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (10, 'carrier', 'Carrier', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (11, 'sender', 'Sender', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (12, 'status', 'Status', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (13, 'note', 'Note', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (14, 'customFields', 'Custom Fields', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (15, 'recipient', 'Recipient', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (16, 'recipientDepartment', 'Department', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (17, 'recipientManager', 'Manager', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (18, 'recipientTitle', 'Title', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (19, 'report', 'Report', 1);
INSERT INTO label (label_id, label_name, label, record_status) VALUES (20, 'guestRecipient', 'Guest', 1);
INSERT INTO customer_label (customer_label_id, label_id, customer_label, company_id, record_status) VALUES (1, 2, 'Tracking No.', 1, 1);

-- custom fields of the package form
INSERT INTO form (form_id, form_name, list_flag, record_status, company_id) VALUES (10, 'package', 'False', 1, 1);
INSERT INTO form_field_meta (form_id, field, label, visible, required, field_length, data_type, sort_order, is_cust_field_definition, send_to_palm, record_status, company_id, usrdef_allow_user_key_in_value) VALUES (10, 'usrdeftext1', 'Cost Center', 'True', 'False', 20, 1, 1, 'True', 'True', 1, 1, 'True');
INSERT INTO custom_values (form_id, custom_field, value, is_default, sort_order, record_status, company_id) VALUES (10, 'usrdeftext1', 'CC-100', 'True', 1, 1, 1);
INSERT INTO custom_values (form_id, custom_field, value, is_default, sort_order, record_status, company_id) VALUES (10, 'usrdeftext1', 'CC-200', 'False', 2, 1, 1);

-- custom fields of the recipient form
INSERT INTO form (form_id, form_name, list_flag, record_status, company_id) VALUES (11, 'recipient', 'False', 1, 1);
INSERT INTO form_field_meta (form_id, field, label, visible, required, field_length, data_type, sort_order, is_cust_field_definition, send_to_palm, record_status, company_id, usrdef_allow_user_key_in_value) VALUES (11, 'usrdeftext1', 'Badge Number', 'True', 'False', 20, 1, 1, 'True', 'True', 1, 1, 'True');
