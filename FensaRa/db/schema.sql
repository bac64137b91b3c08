-- The exam database's tables (T-SQL), with the columns Db's queries name. It holds no rows.
create table users (username nvarchar(50) primary key, password nvarchar(50), priv int);
create table category (category_id int identity(1,1) primary key, category1 nvarchar(50), category2 nvarchar(50));
create table paperstore (name nvarchar(100) primary key, category_id int, description nvarchar(500), paperfile varbinary(max), papertype nvarchar(20));
create table pkg (papername nvarchar(100), category_id int, type nvarchar(20));
create table customer (c_id nvarchar(50) primary key, name nvarchar(50), tel nvarchar(50), mobile nvarchar(50), email nvarchar(100), addr nvarchar(200), qq nvarchar(50), msn nvarchar(100), region1 nvarchar(50), region2 nvarchar(50));
create table csn (sn nvarchar(50) primary key, c_id nvarchar(50), m_code nvarchar(50), dtime datetime, category_id int);
