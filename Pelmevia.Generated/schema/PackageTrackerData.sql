-- Schema of PackageTrackerData.sdf, the data the device reads,
-- in the SQL that SQL Server Compact takes. Columns follow the
-- table classes of Pelmevia.Generated: the server fills it at each download.

CREATE TABLE carrier (
    carrier_id int PRIMARY KEY,
    carrier_name nvarchar(255),
    description nvarchar(255),
    company_id int,
    record_status int
);

CREATE TABLE company (
    company_id int PRIMARY KEY,
    license_id int,
    company nvarchar(255),
    email nvarchar(255),
    record_status int,
    licensed_users int
);

CREATE TABLE company_options (
    company_id int,
    signature_required bit,
    serialized_number int,
    record_status int,
    time_mobile_data_stale int,
    log_level int,
    mobile_time_out int,
    recipient_mode int
);

CREATE TABLE custom_values (
    form_id int,
    custom_field nvarchar(255),
    value nvarchar(255),
    is_default nvarchar(255),
    sort_order int,
    record_status int,
    company_id int
);

CREATE TABLE customer_label (
    customer_label_id int PRIMARY KEY,
    label_id int,
    customer_label nvarchar(255),
    company_id int,
    record_status int
);

CREATE TABLE db_version (
    version nvarchar(255)
);

CREATE TABLE form (
    form_id int PRIMARY KEY,
    form_name nvarchar(255),
    list_flag nvarchar(255),
    record_status int,
    company_id int
);

CREATE TABLE form_field_meta (
    form_id int,
    field nvarchar(255),
    label nvarchar(255),
    visible nvarchar(255),
    required nvarchar(255),
    field_length int,
    data_type int,
    sort_order int,
    is_cust_field_definition nvarchar(255),
    send_to_palm nvarchar(255),
    record_status int,
    company_id int,
    usrdef_allow_user_key_in_value nvarchar(255)
);

CREATE TABLE label (
    label_id int PRIMARY KEY,
    label_name nvarchar(255),
    label nvarchar(4000),
    record_status int
);

CREATE TABLE location (
    location_id int PRIMARY KEY,
    site_id int,
    description nvarchar(255),
    code nvarchar(255),
    default_location nvarchar(255),
    usrdefdate1 datetime,
    usrdefdate2 datetime,
    usrdefdate3 datetime,
    usrdefdate4 datetime,
    usrdefdate5 datetime,
    usrdefnumber1 numeric(18,4),
    usrdefnumber2 numeric(18,4),
    usrdefnumber3 numeric(18,4),
    usrdefnumber4 numeric(18,4),
    usrdefnumber5 numeric(18,4),
    usrdeftext1 nvarchar(255),
    usrdeftext2 nvarchar(255),
    usrdeftext3 nvarchar(255),
    usrdeftext4 nvarchar(255),
    usrdeftext5 nvarchar(255),
    usrdeftext6 nvarchar(255),
    usrdeftext7 nvarchar(255),
    usrdeftext8 nvarchar(255),
    usrdeftext9 nvarchar(255),
    usrdeftext10 nvarchar(255),
    record_status int,
    company_id int
);

CREATE TABLE package_status (
    package_status_id int PRIMARY KEY,
    package_status_name nvarchar(255),
    record_id int,
    company_id int,
    tranx_only_status nvarchar(255),
    record_status int
);

CREATE TABLE route (
    route_id int PRIMARY KEY,
    route_name nvarchar(255),
    route_description nvarchar(255),
    company_id int,
    record_status int
);

CREATE TABLE route_stop (
    route_id int,
    location_id int,
    position int,
    company_id int
);

CREATE TABLE security_privileges (
    security_code nvarchar(255),
    description nvarchar(255),
    company_id int
);

CREATE TABLE sites (
    site_id int PRIMARY KEY,
    site_name nvarchar(255),
    description nvarchar(255),
    usrdefdate1 datetime,
    usrdefdate2 datetime,
    usrdefdate3 datetime,
    usrdefdate4 datetime,
    usrdefdate5 datetime,
    usrdefnumber1 numeric(18,4),
    usrdefnumber2 numeric(18,4),
    usrdefnumber3 numeric(18,4),
    usrdefnumber4 numeric(18,4),
    usrdefnumber5 numeric(18,4),
    usrdeftext1 nvarchar(255),
    usrdeftext2 nvarchar(255),
    usrdeftext3 nvarchar(255),
    usrdeftext4 nvarchar(255),
    usrdeftext5 nvarchar(255),
    usrdeftext6 nvarchar(255),
    usrdeftext7 nvarchar(255),
    usrdeftext8 nvarchar(255),
    usrdeftext9 nvarchar(255),
    usrdeftext10 nvarchar(255),
    record_status int,
    company_id int,
    update_user_id int
);

CREATE TABLE user_group_privileges (
    group_id int,
    security_code nvarchar(255),
    record_status int,
    company_id int
);

CREATE TABLE user_groups (
    group_id int PRIMARY KEY,
    group_name nvarchar(255),
    group_description nvarchar(255),
    record_status int,
    company_id int
);

CREATE TABLE users (
    user_id int PRIMARY KEY,
    last_name nvarchar(255),
    first_name nvarchar(255),
    title nvarchar(255),
    department nvarchar(255),
    manager nvarchar(255),
    user_logon nvarchar(255),
    user_password nvarchar(255),
    email nvarchar(255),
    group_id int,
    date_updated datetime,
    record_status int,
    company_id int
);
