-- The program's database: each table and column that the program reads or writes.
create table _user (id int identity(1,1) primary key, _loginname nvarchar(50), _pwd nvarchar(50), _Username nvarchar(50), _office nvarchar(500), _qx nvarchar(500))
create table _office (id int identity(1,1) primary key, _office_id int, _office_name nvarchar(50), _print_order int)
create table _item (id int identity(1,1) primary key, _item_id int, _itemname nvarchar(50), _PY_CODE nvarchar(50), _office_id int, _result_type nvarchar(50), _value_unit nvarchar(50), _OK_result nvarchar(200))
create table _item_group (_groupid int primary key, _groupname nvarchar(50), _officeID int, _officename nvarchar(50), _itemCount nvarchar(500), _print_order int, _ISneed_requestNote bit default 0, _message nvarchar(200))
create table _big_group (_group_id int primary key, _group_name nvarchar(50), _show_order int)
create table _unit (_myid int primary key, _unitname nvarchar(100))
create table _tb_char_index (f_char nvarchar(2), f_index nvarchar(10))
create table _sufferer_info (_myid int primary key, _date nvarchar(30), _times int, _name nvarchar(50), _age_year int, _YB_card nvarchar(50), _ID_card nvarchar(50), _address nvarchar(200), _tel nvarchar(50), _Admin nvarchar(50), _Sex nvarchar(10), _PHOTO_PATH nvarchar(200), _PYJM nvarchar(50))
create table _sufferer_times (_Myid int primary key, _Sufferer_ID int, _name nvarchar(50), _itemCountID nvarchar(500), _itemCountname nvarchar(500), _unitGroupID int, _unitID int, _pay nvarchar(20), _ISyuyue int, _DR_dengji nvarchar(50), _ISmarriage nvarchar(10), _time_input nvarchar(30), _sex nvarchar(10), _age nvarchar(10), _unitname nvarchar(100), _PYJM nvarchar(50), _IScomplete bit default 0, _jielun nvarchar(4000), _time_print nvarchar(30), _ISover bit default 0, _DR_print nvarchar(50))
create table _result_office (id int identity(1,1) primary key, _officeID int, _officename nvarchar(50), _userid int, _username nvarchar(50), _itemCount nvarchar(500), _ok bit default 0, _verdict nvarchar(4000), _date nvarchar(30), _doctor nvarchar(50), _entity nvarchar(1000))
create table _result_item (id int identity(1,1) primary key, _itemname nvarchar(50), _itemId int, _username nvarchar(50), _userid int, _value_unit nvarchar(50), _result nvarchar(200), _abnormity nvarchar(20), _reference nvarchar(100), _sample nvarchar(50), _officename nvarchar(50), _officeid int)
create table _moban (id int identity(1,1) primary key, Mobanoffice nvarchar(50), MobanCOunt nvarchar(4000))
create table _Jbbm (id int identity(1,1) primary key, name nvarchar(100), jianma nvarchar(50))
create table _rule_new (id int identity(1,1) primary key, _xmname nvarchar(50), _suanfa nvarchar(10), _jieguo1 nvarchar(100), _jieguo2 nvarchar(100), _bingzhong nvarchar(200), _jielun nvarchar(500))
create table LIS_TJ_NUM (id int identity(1,1) primary key, _LISNUM nvarchar(50), _TJNUM int, _XMname nvarchar(50), _age nvarchar(10), _Sex nvarchar(10), _unit nvarchar(100), _name nvarchar(50), _sufferer_ID int, _print_order int)
go
-- the next examinee id
create procedure Sufferer_num @num int output as
select @num = isnull(max(_myid), 0) + 1 from _sufferer_info
go
-- the next visit id
create procedure Times_num @num int output as
select @num = isnull(max(_Myid), 0) + 1 from _sufferer_times
go
