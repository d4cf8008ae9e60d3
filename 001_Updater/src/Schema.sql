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
IF OBJECT_ID('tbPay') IS NULL CREATE TABLE tbPay (
    guid uniqueidentifier NOT NULL PRIMARY KEY,
    customerguid uniqueidentifier NOT NULL,
    paytype int NOT NULL DEFAULT 0,
    paydate datetime NOT NULL,
    number int NOT NULL DEFAULT 0,
    cashtype nvarchar(100) NOT NULL DEFAULT '',
    bankname nvarchar(200) NOT NULL DEFAULT '',
    amountin decimal(18, 2) NOT NULL DEFAULT 0,
    amountout decimal(18, 2) NOT NULL DEFAULT 0,
    note nvarchar(500) NOT NULL DEFAULT '')
GO
IF OBJECT_ID('tbBarCode') IS NULL CREATE TABLE tbBarCode (
    guid uniqueidentifier NOT NULL PRIMARY KEY,
    matguid uniqueidentifier NOT NULL,
    lotno nvarchar(100) NOT NULL DEFAULT '',
    company nvarchar(200) NOT NULL DEFAULT '',
    dtex nvarchar(100) NOT NULL DEFAULT '',
    barcode nvarchar(100) NOT NULL DEFAULT '',
    layerscount decimal(18, 2) NOT NULL DEFAULT 0,
    concount decimal(18, 2) NOT NULL DEFAULT 0,
    grossweight decimal(18, 3) NOT NULL DEFAULT 0,
    netweight decimal(18, 3) NOT NULL DEFAULT 0)
GO
-- Views and functions are dropped and created anew on each update.
-- Items with their group's name and the price with VAT.
DROP VIEW IF EXISTS vwMat
GO
CREATE VIEW vwMat AS
SELECT m.guid, m.groupguid, COALESCE(g.name, '') AS groupname, m.code, m.name, m.typearabic, m.typeenglish,
    m.vat, m.buyprice, m.price, m.price + m.price * m.vat / 100 AS pricewithvat, m.note
FROM tbMat m LEFT JOIN tbGroups g ON g.guid = m.groupguid
GO
-- A bill's lines, in the column order of the bill screen's grid; mat is code-name.
DROP VIEW IF EXISTS vwBillBody
GO
CREATE VIEW vwBillBody AS
SELECT b.guid, b.parentguid, b.matguid, b.number, COALESCE(m.code + '-' + m.name, '') AS mat, b.qty, b.qtyout, b.price,
    b.vatpercent, b.vat, b.qty * b.price + b.vat AS pricewithvat, b.discount, b.discountpercent,
    b.qty * b.price - b.discount AS total, b.qty * b.price + b.vat - b.discount AS totalnet, b.isfree, b.isinstall, b.note
FROM tbBillBody b LEFT JOIN tbMat m ON m.guid = b.matguid
GO
-- The lines with the item's fields, for printing.
DROP VIEW IF EXISTS vwBillBodyPrint
GO
CREATE VIEW vwBillBodyPrint AS
SELECT b.guid, b.parentguid, b.matguid, b.number, b.mat, b.qty, b.qtyout, b.price, b.vatpercent, b.vat, b.pricewithvat,
    b.discount, b.discountpercent, b.total, b.totalnet, b.isfree, b.isinstall, b.note, COALESCE(m.code, '') AS code,
    COALESCE(m.name, '') AS name, COALESCE(m.typearabic, '') AS typearabic, COALESCE(m.typeenglish, '') AS typeenglish,
    CAST('' AS varbinary(max)) AS data
FROM vwBillBody b LEFT JOIN tbMat m ON m.guid = b.matguid
GO
-- Bill headers with their type's name, customer and agent.
DROP VIEW IF EXISTS vwBills
GO
CREATE VIEW vwBills AS
SELECT h.guid, h.customerguid, h.agentguid, h.billtype, h.number, h.regdate,
    CASE h.billtype WHEN 0 THEN N'عرض سعر' ELSE N'عقد توريد' END AS billtypename,
    COALESCE(c.name, '') AS customer, COALESCE(c.phone1, '') AS phone1, COALESCE(c.phone2, '') AS phone2,
    COALESCE(a.name, '') AS agent, h.offername, h.address, h.location, h.offerstate,
    h.total, h.vat, h.totalnet, h.note
FROM tbBillHeader h LEFT JOIN tbCustomer c ON c.guid = h.customerguid LEFT JOIN tbCustomer a ON a.guid = h.agentguid
GO
-- Bills still in progress that ask to be notified, within their notify days of their end date.
DROP VIEW IF EXISTS vwOffersNotify
GO
CREATE VIEW vwOffersNotify AS
SELECT v.*, DATEDIFF(day, GETDATE(), h.enddate) AS daysleft
FROM vwBills v JOIN tbBillHeader h ON h.guid = v.guid
WHERE h.notifybefore > 0 AND h.offerstate = N'قيد التنفيذ' AND DATEDIFF(day, GETDATE(), h.enddate) <= h.notifybefore
GO
-- The lines of supply contracts with their customer, from StartDate (the contract's date) to EndDate.
DROP VIEW IF EXISTS vwOffersSupply
GO
CREATE VIEW vwOffersSupply AS
SELECT v.guid, v.customerguid, v.agentguid, v.billtype, v.number, v.regdate, v.billtypename, v.customer, v.phone1, v.phone2,
    v.agent, v.offername, v.address, v.location, COALESCE(m.code, '') AS code, COALESCE(m.name, '') AS name, b.qty, b.qtyout,
    h.regdate AS StartDate, h.enddate AS EndDate
FROM vwBills v JOIN tbBillHeader h ON h.guid = v.guid JOIN tbBillBody b ON b.parentguid = v.guid
    LEFT JOIN tbMat m ON m.guid = b.matguid
WHERE v.billtype = 1
GO
-- Payments: paytype 0 a receipt (amountin), 1 a payment (amountout).
DROP VIEW IF EXISTS vwPay
GO
CREATE VIEW vwPay AS
SELECT p.guid, p.customerguid, p.paytype, CASE p.paytype WHEN 0 THEN N'قبض' ELSE N'دفع' END AS paytypename, p.paydate,
    p.number, COALESCE(c.name, '') AS customer, COALESCE(c.customertype, '') AS CustomerType, p.cashtype, p.bankname,
    p.amountin, p.amountout, p.note
FROM tbPay p LEFT JOIN tbCustomer c ON c.guid = p.customerguid
GO
-- A customer's account movements (guid is the customer's): payments as they were made, and each
-- supply contract's net total as an amount out to the customer.
DROP VIEW IF EXISTS vwAccStatement
GO
CREATE VIEW vwAccStatement AS
SELECT p.customerguid AS guid, p.number, p.paydate AS regdate, CASE p.paytype WHEN 0 THEN N'قبض' ELSE N'دفع' END AS paytype,
    p.note, p.amountin, p.amountout
FROM tbPay p
UNION ALL
SELECT h.customerguid, h.number, h.regdate, N'عقد توريد', h.note, 0, h.totalnet
FROM tbBillHeader h WHERE h.billtype = 1
GO
-- Each customer's totals: in, out and the balance in less out.
DROP VIEW IF EXISTS vwCustomerBalance
GO
CREATE VIEW vwCustomerBalance AS
SELECT c.guid, c.name AS customer, c.phone1, c.phone2, COALESCE(SUM(s.amountin), 0) AS amountin, COALESCE(SUM(s.amountout), 0) AS amountout,
    COALESCE(SUM(s.amountin - s.amountout), 0) AS balance
FROM tbCustomer c LEFT JOIN vwAccStatement s ON s.guid = c.guid
GROUP BY c.guid, c.name, c.phone1, c.phone2
GO
-- The barcode lots with their item.
DROP VIEW IF EXISTS vwBarCode
GO
CREATE VIEW vwBarCode AS
SELECT l.guid, l.matguid, COALESCE(m.code, '') AS code, COALESCE(m.name, '') AS name, l.lotno, l.company, l.dtex, l.barcode,
    l.layerscount, l.concount, l.grossweight, l.netweight
FROM tbBarCode l LEFT JOIN tbMat m ON m.guid = l.matguid
GO
-- The bills between two dates, of one type and one state; NULL leaves that filter out.
DROP FUNCTION IF EXISTS fnBills
GO
CREATE FUNCTION fnBills (@StartDate datetime, @EndDate datetime, @billtype int, @billstate nvarchar(100))
RETURNS TABLE AS RETURN (
    SELECT * FROM vwBills
    WHERE (@StartDate IS NULL OR regdate >= @StartDate) AND (@EndDate IS NULL OR regdate <= @EndDate)
        AND (@billtype IS NULL OR billtype = @billtype) AND (@billstate IS NULL OR offerstate = @billstate))
GO
-- Each customer's totals over the movements between two dates; NULL leaves that bound out.
DROP FUNCTION IF EXISTS fnCustomerBalance
GO
CREATE FUNCTION fnCustomerBalance (@startdate datetime, @enddate datetime)
RETURNS TABLE AS RETURN (
    SELECT c.guid, c.name AS customer, c.phone1, c.phone2, COALESCE(SUM(s.amountin), 0) AS amountin, COALESCE(SUM(s.amountout), 0) AS amountout,
        COALESCE(SUM(s.amountin - s.amountout), 0) AS balance
    FROM tbCustomer c LEFT JOIN vwAccStatement s ON s.guid = c.guid
        AND (@startdate IS NULL OR s.regdate >= @startdate) AND (@enddate IS NULL OR s.regdate <= @enddate)
    GROUP BY c.guid, c.name, c.phone1, c.phone2)
GO
-- One customer's movements between two dates; NULL leaves that bound out.
DROP FUNCTION IF EXISTS fnCustomerStatement
GO
CREATE FUNCTION fnCustomerStatement (@guid uniqueidentifier, @StartDate datetime, @EndDate datetime)
RETURNS TABLE AS RETURN (
    SELECT * FROM vwAccStatement
    WHERE guid = @guid AND (@StartDate IS NULL OR regdate >= @StartDate) AND (@EndDate IS NULL OR regdate <= @EndDate))
GO
