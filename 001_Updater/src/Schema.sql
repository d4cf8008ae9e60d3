-- The quotation manager's schema. Run batch by batch (split on GO lines) by InitSchema; each table is
-- created only when missing, so running it again keeps the rows. Columns follow the order of each
-- data class's positional INSERT.
IF OBJECT_ID('tbGroups') IS NULL CREATE TABLE tbGroups (
    guid uniqueidentifier NOT NULL PRIMARY KEY,
    parentguid uniqueidentifier NOT NULL,
    code nvarchar(50) NOT NULL DEFAULT '',
    name nvarchar(200) NOT NULL DEFAULT '',
    note nvarchar(500) NOT NULL DEFAULT '',
    reportfilename nvarchar(200) NOT NULL DEFAULT '')
GO
IF OBJECT_ID('tbMat') IS NULL CREATE TABLE tbMat (
    guid uniqueidentifier NOT NULL PRIMARY KEY,
    groupguid uniqueidentifier NOT NULL,
    code nvarchar(50) NOT NULL DEFAULT '',
    name nvarchar(200) NOT NULL DEFAULT '',
    typearabic nvarchar(200) NOT NULL DEFAULT '',
    typeenglish nvarchar(200) NOT NULL DEFAULT '',
    vat decimal(18, 2) NOT NULL DEFAULT 0,
    buyprice decimal(18, 2) NOT NULL DEFAULT 0,
    price decimal(18, 2) NOT NULL DEFAULT 0,
    note nvarchar(500) NOT NULL DEFAULT '')
GO
IF OBJECT_ID('tbCustomer') IS NULL CREATE TABLE tbCustomer (
    guid uniqueidentifier NOT NULL PRIMARY KEY,
    number int NOT NULL DEFAULT 0,
    name nvarchar(200) NOT NULL DEFAULT '',
    phone1 nvarchar(50) NOT NULL DEFAULT '',
    phone2 nvarchar(50) NOT NULL DEFAULT '',
    company nvarchar(200) NOT NULL DEFAULT '',
    address nvarchar(500) NOT NULL DEFAULT '',
    customertype nvarchar(50) NOT NULL DEFAULT '',
    note nvarchar(500) NOT NULL DEFAULT '')
GO
IF OBJECT_ID('tbBillHeader') IS NULL CREATE TABLE tbBillHeader (
    guid uniqueidentifier NOT NULL PRIMARY KEY,
    customerguid uniqueidentifier NOT NULL,
    agentguid uniqueidentifier NOT NULL,
    billtype int NOT NULL DEFAULT 0,
    regdate datetime NOT NULL,
    number int NOT NULL DEFAULT 0,
    offername nvarchar(200) NOT NULL DEFAULT '',
    address nvarchar(500) NOT NULL DEFAULT '',
    supplydays nvarchar(200) NOT NULL DEFAULT '',
    warrent nvarchar(200) NOT NULL DEFAULT '',
    payment nvarchar(200) NOT NULL DEFAULT '',
    enddate datetime NOT NULL,
    notifybefore int NOT NULL DEFAULT 0,
    location nvarchar(200) NOT NULL DEFAULT '',
    offerstate nvarchar(100) NOT NULL DEFAULT '',
    total decimal(18, 2) NOT NULL DEFAULT 0,
    discountpercent decimal(18, 2) NOT NULL DEFAULT 0,
    discount decimal(18, 2) NOT NULL DEFAULT 0,
    extrapercent decimal(18, 2) NOT NULL DEFAULT 0,
    extra decimal(18, 2) NOT NULL DEFAULT 0,
    vat decimal(18, 2) NOT NULL DEFAULT 0,
    totalnet decimal(18, 2) NOT NULL DEFAULT 0,
    note nvarchar(500) NOT NULL DEFAULT '',
    refguid uniqueidentifier NOT NULL)
GO
IF OBJECT_ID('tbBillBody') IS NULL CREATE TABLE tbBillBody (
    guid uniqueidentifier NOT NULL PRIMARY KEY,
    parentguid uniqueidentifier NOT NULL,
    matguid uniqueidentifier NOT NULL,
    number int NOT NULL DEFAULT 0,
    qty decimal(18, 2) NOT NULL DEFAULT 0,
    qtyout decimal(18, 2) NOT NULL DEFAULT 0,
    price decimal(18, 2) NOT NULL DEFAULT 0,
    vatpercent decimal(18, 2) NOT NULL DEFAULT 0,
    vat decimal(18, 2) NOT NULL DEFAULT 0,
    discount decimal(18, 2) NOT NULL DEFAULT 0,
    discountpercent decimal(18, 2) NOT NULL DEFAULT 0,
    isfree bit NOT NULL DEFAULT 0,
    isinstall bit NOT NULL DEFAULT 0,
    note nvarchar(500) NOT NULL DEFAULT '')
GO
IF OBJECT_ID('tbPageState') IS NULL CREATE TABLE tbPageState (
    guid uniqueidentifier NOT NULL PRIMARY KEY,
    pagename nvarchar(200) NOT NULL DEFAULT '',
    pagestate bit NOT NULL DEFAULT 0)
GO
IF OBJECT_ID('tbPrintState') IS NULL CREATE TABLE tbPrintState (
    guid uniqueidentifier NOT NULL PRIMARY KEY,
    name nvarchar(100) NOT NULL DEFAULT '',
    printstate bit NOT NULL DEFAULT 0)
GO
