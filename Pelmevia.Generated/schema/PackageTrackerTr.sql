-- Schema of PackageTrackerTr.sdf, the packages and their transactions,
-- in the SQL that SQL Server Compact takes. Columns follow the
-- table classes of Pelmevia.Generated: every table has row_id, given on insert,
-- and edit_status, not 0 while a change waits to be uploaded.

CREATE TABLE package (
    package_id int PRIMARY KEY,
    track_number nvarchar(255),
    description nvarchar(255),
    carrier_id int,
    location_id int,
    route_id int,
    recipient_id int,
    processor_id int,
    sender nvarchar(255),
    emailed bit,
    package_status_id int,
    date_updated datetime,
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
    site_id int,
    record_status int,
    company_id int,
    row_id uniqueidentifier NOT NULL DEFAULT newid(),
    edit_status int NOT NULL DEFAULT 0,
    processed bit
);

CREATE TABLE transactions (
    transaction_id int PRIMARY KEY,
    package_id int,
    route_id int,
    user_id int,
    trans_type int,
    entry_date datetime,
    trans_date datetime,
    date_acquired datetime,
    print_label_no int,
    record_source nvarchar(255),
    site_id int,
    location_id int,
    record_status int,
    company_id int,
    row_id uniqueidentifier NOT NULL DEFAULT newid(),
    recipient_id int,
    edit_status int NOT NULL DEFAULT 0,
    processed bit,
    track_number nvarchar(255),
    track_number_prev nvarchar(255)
);

CREATE TABLE recipient (
    recipient_id int PRIMARY KEY,
    first_name nvarchar(255),
    last_name nvarchar(255),
    email nvarchar(255),
    department nvarchar(255),
    title nvarchar(255),
    manager nvarchar(255),
    site_id int,
    location_id int,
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
    updated_date datetime,
    record_status int,
    updated_id int,
    company_id int,
    row_id uniqueidentifier NOT NULL DEFAULT newid(),
    edit_status int NOT NULL DEFAULT 0,
    processed bit,
    recipient_type int
);

CREATE TABLE package_picture (
    picture_id int PRIMARY KEY,
    picture image,
    package_id int,
    picture_position int,
    filename nvarchar(255),
    record_status int,
    company_id int,
    row_id uniqueidentifier NOT NULL DEFAULT newid(),
    edit_status int NOT NULL DEFAULT 0,
    processed bit
);

CREATE TABLE signature (
    signature image,
    signed_by nvarchar(255),
    record_status int,
    company_id int,
    row_id uniqueidentifier NOT NULL DEFAULT newid(),
    edit_status int NOT NULL DEFAULT 0,
    signature_id int PRIMARY KEY,
    processed bit
);

CREATE TABLE notes (
    note_id int PRIMARY KEY,
    note_text nvarchar(4000),
    record_status int,
    company_id int,
    edit_status int NOT NULL DEFAULT 0,
    row_id uniqueidentifier NOT NULL DEFAULT newid(),
    processed bit
);

CREATE TABLE transaction_to_note (
    transaction_id int,
    note_id int,
    record_status int,
    company_id int,
    row_id uniqueidentifier NOT NULL DEFAULT newid(),
    edit_status int NOT NULL DEFAULT 0,
    processed bit
);

CREATE TABLE transaction_to_signature (
    transaction_id int,
    signature_id int,
    record_status int,
    company_id int,
    row_id uniqueidentifier NOT NULL DEFAULT newid(),
    edit_status int NOT NULL DEFAULT 0,
    processed bit
);

CREATE TABLE edit_value (
    edit_value_id int PRIMARY KEY,
    edit_value nvarchar(4000),
    edit_value_prev nvarchar(4000),
    edit_value_type int,
    record_id int,
    edit_status int NOT NULL DEFAULT 0,
    company_id int,
    row_id uniqueidentifier NOT NULL DEFAULT newid(),
    processed bit
);
