-- Stand-in for the laboratory system's (LIS) database: the tables that LISLib reads and writes,
-- with two items, one instrument and one "B" specimen number to count on from.
create table tb_equipment (f_equipment_id nvarchar(20) primary key, f_name nvarchar(50))
create table tb_xmb (xmdm nvarchar(20) primary key, xmmc nvarchar(50), F_EQUIPMENT_ID nvarchar(20), xmshrm nvarchar(20))
create table TB_SPECIAL_NUMBER (F_SPECIAL_NUMBER nvarchar(20), F_FLAG int, F_DATETIME nvarchar(30), F_EQUIPMENT_ID nvarchar(20), f_patient_name nvarchar(50), f_formal_id nvarchar(50), f_employee_id nvarchar(20))
create table tb_special_patient_name (f_special_number nvarchar(20), f_patient_name nvarchar(50) not null, f_flag int, F_EQUIPMENT_ID nvarchar(20), f_gender nvarchar(2), f_birthday nvarchar(20))
go
create view 项目和设备 as select xmdm as 项目代码, F_EQUIPMENT_ID as 设备代码 from tb_xmb
go
insert into tb_equipment (f_equipment_id, f_name) values ('E01', N'血球仪')
insert into tb_xmb (xmdm, xmmc, F_EQUIPMENT_ID, xmshrm) values ('XCG', N'血常规', 'E01', 'xcg')
insert into tb_xmb (xmdm, xmmc, F_EQUIPMENT_ID, xmshrm) values ('GLU', N'血糖', '', 'xt')
insert into TB_SPECIAL_NUMBER (F_SPECIAL_NUMBER, F_FLAG, F_DATETIME, F_EQUIPMENT_ID, f_patient_name, f_formal_id, f_employee_id) values ('B9', 1, '2026-12-01 08:00:00', 'E01', N'李四', 'XCG', '17')
