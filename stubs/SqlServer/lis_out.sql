-- Stand-in for the LIS "_out" database: the lab results by specimen number, here those of B9,
-- the number already in the LIS sample.
create table _Alrolix (病案号 nvarchar(20), 送检标本 nvarchar(20), 项目名称 nvarchar(50), 测试结果 nvarchar(50), 单位 nvarchar(20), 异常标志 nvarchar(10), 正常值范围 nvarchar(50), 项目编号 nvarchar(20))
go
insert into _Alrolix (病案号, 送检标本, 项目名称, 测试结果, 单位, 异常标志, 正常值范围, 项目编号) values ('B9', N'全血', N'白细胞', '11.2', '10^9/L', N'↑', '4-10', '301')
insert into _Alrolix (病案号, 送检标本, 项目名称, 测试结果, 单位, 异常标志, 正常值范围, 项目编号) values ('B9', N'全血', N'红细胞', '4.8', '10^12/L', '', '4-5.5', '302')
