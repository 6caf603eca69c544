-- YX mall tables used by the admin pages (SQL Server)
create table YX_UserInfo (
    YX_UserID int identity(1,1) primary key,
    YX_UserName nvarchar(50),
    YX_UserRank int default 1,
    YX_Money money default 0,
    YX_LoginNum int default 0
);

create table YX_Store (
    YX_ID int identity(1,1) primary key,
    YX_Name nvarchar(50)
);
insert into YX_Store (YX_Name) values ('普通店铺');

create table YX_Shop (
    YX_ShopID int identity(1,1) primary key,
    YX_ShopUserID int,
    YX_ShopUser nvarchar(50),
    YX_ShopName nvarchar(100),
    YX_ShopClass int,
    YX_GuaStart int default 2,
    YX_GuaTime datetime,
    YX_ShopFlag int default 0,
    YX_ShopTj int default 0,
    YX_ShopDJ int default 1
);

create table YX_ProductClass (
    YX_ID int identity(1,1) primary key,
    YX_ClassName nvarchar(50),
    YX_ParentID int default 0,
    YX_Money money default 0
);

create table YX_ShopTemplate (
    YX_ID int identity(1,1) primary key,
    YX_ShopTemplateName nvarchar(50),
    YX_ShopTemplateExc nvarchar(200),
    YX_ShopTempPic nvarchar(200),
    YX_CssName nvarchar(50),
    YX_Default int default 0
);

create table YX_ShopClass (
    YX_ShopClassID int identity(1,1) primary key,
    YX_ShopName nvarchar(50),
    YX_UserID int
);

create table YX_Collection (
    YX_ID int identity(1,1) primary key,
    YX_UserID int,
    YX_ProductName nvarchar(100)
);
