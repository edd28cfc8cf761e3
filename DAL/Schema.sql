create table [Admin] (
    id integer primary key autoincrement,
    Admin_Name text,
    Admin_Pwd text,
    Comp integer,
    Adder text,
    CompName text
);
create table [anomaly_doc] (
    id integer primary key autoincrement,
    DocName text,
    anomaly_writer text,
    dept_sumit text,
    upload_time text,
    invest_date text,
    store_doc text,
    abstract text,
    DownUrl text,
    Size text,
    Memo text,
    Adder text,
    anomaly_type text,
    exist_time text,
    anomaly_invester text,
    anomaly_Concl text,
    start_time text,
    date text,
    Anomaly_address text
);
