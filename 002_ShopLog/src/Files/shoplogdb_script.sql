-- ShopLog database: tables and first-run rows
CREATE DATABASE [ShoplogDB]
GO
USE [ShoplogDB]
GO

-- Lookups for products
CREATE TABLE Categories (
    CategoryId INT IDENTITY(1,1) PRIMARY KEY,
    CategoryName NVARCHAR(100) NOT NULL,
    IsActive BIT NOT NULL DEFAULT 1,
    CreatedDate DATETIME NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE Brands (
    BrandId INT IDENTITY(1,1) PRIMARY KEY,
    BrandName NVARCHAR(100) NOT NULL,
    IsActive BIT NOT NULL DEFAULT 1,
    CreatedDate DATETIME NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE Units (
    UnitId INT IDENTITY(1,1) PRIMARY KEY,
    UnitName NVARCHAR(100) NOT NULL,
    ShortName NVARCHAR(10) NULL,
    IsActive BIT NOT NULL DEFAULT 1,
    CreatedDate DATETIME NOT NULL DEFAULT GETDATE()
)
GO

-- Products (Barcode is not unique: generated variants get ''; TrackSerial NULL means tracked)
CREATE TABLE Products (
    ProductId INT IDENTITY(1,1) PRIMARY KEY,
    ProductCode NVARCHAR(50) NULL,
    ProductName NVARCHAR(200) NOT NULL,
    CategoryId INT NULL,
    BrandId INT NULL,
    UnitId INT NULL,
    Barcode NVARCHAR(100) NULL,
    HSNCode NVARCHAR(50) NULL,
    GSTPercentage DECIMAL(18,2) NOT NULL DEFAULT 0,
    PurchasePrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    RetailPrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    WholesalePrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    MRP DECIMAL(18,2) NOT NULL DEFAULT 0,
    CurrentStock DECIMAL(18,3) NOT NULL DEFAULT 0,
    MinimumStock DECIMAL(18,3) NOT NULL DEFAULT 0,
    Description NVARCHAR(500) NULL,
    PriceIncludesGST BIT NOT NULL DEFAULT 0,
    IsActive BIT NOT NULL DEFAULT 1,
    TrackSerial BIT NULL,
    CreatedDate DATETIME NOT NULL DEFAULT GETDATE(),
    ModifiedDate DATETIME NULL
)
GO

-- Apparel size/colour variants of a style
CREATE TABLE ProductVariants (
    VariantId INT IDENTITY(1,1) PRIMARY KEY,
    ProductId INT NOT NULL,
    StyleCode NVARCHAR(100) NOT NULL,
    [Size] NVARCHAR(50) NULL,
    Color NVARCHAR(50) NULL,
    FOREIGN KEY (ProductId) REFERENCES Products(ProductId)
)
GO

-- Electronics serials / IMEIs (SaleDetailId and PurchaseDetailId have no FK: sale lines get deleted on edit)
CREATE TABLE ProductSerials (
    SerialId INT IDENTITY(1,1) PRIMARY KEY,
    ProductId INT NOT NULL,
    IMEI NVARCHAR(50) NOT NULL,
    WarrantyMonths INT NOT NULL DEFAULT 0,
    Status NVARCHAR(20) NOT NULL DEFAULT 'Available',
    PurchaseDetailId INT NULL,
    SaleDetailId INT NULL,
    CreatedDate DATETIME NOT NULL DEFAULT GETDATE(),
    FOREIGN KEY (ProductId) REFERENCES Products(ProductId)
)
GO

-- Customers (CustomerType 'Walking' marks the walk-in customer)
CREATE TABLE Customers (
    CustomerId INT IDENTITY(1,1) PRIMARY KEY,
    CustomerName NVARCHAR(200) NOT NULL,
    ContactPerson NVARCHAR(200) NULL,
    Mobile1 NVARCHAR(50) NULL,
    Mobile2 NVARCHAR(50) NULL,
    Email NVARCHAR(200) NULL,
    CustomerType NVARCHAR(20) NOT NULL DEFAULT 'Retail',
    GSTIN NVARCHAR(50) NULL,
    PAN NVARCHAR(50) NULL,
    Address NVARCHAR(500) NULL,
    City NVARCHAR(100) NULL,
    State NVARCHAR(100) NULL,
    Pincode NVARCHAR(20) NULL,
    CreditDays INT NOT NULL DEFAULT 0,
    CreditLimit DECIMAL(18,2) NULL,
    Notes NVARCHAR(500) NULL,
    IsActive BIT NOT NULL DEFAULT 1,
    CreatedDate DATETIME NOT NULL DEFAULT GETDATE()
)
GO

-- Suppliers
CREATE TABLE Suppliers (
    SupplierId INT IDENTITY(1,1) PRIMARY KEY,
    SupplierName NVARCHAR(200) NOT NULL,
    ContactPerson NVARCHAR(200) NULL,
    Mobile1 NVARCHAR(50) NULL,
    Mobile2 NVARCHAR(50) NULL,
    Email NVARCHAR(200) NULL,
    GSTIN NVARCHAR(50) NULL,
    PAN NVARCHAR(50) NULL,
    Address NVARCHAR(500) NULL,
    City NVARCHAR(100) NULL,
    State NVARCHAR(100) NULL,
    Pincode NVARCHAR(20) NULL,
    CreditDays INT NOT NULL DEFAULT 0,
    CreditLimit DECIMAL(18,2) NULL,
    Notes NVARCHAR(500) NULL,
    IsActive BIT NOT NULL DEFAULT 1,
    CreatedDate DATETIME NOT NULL DEFAULT GETDATE()
)
GO

-- Sale bills (InvoiceNo is set by a second UPDATE, so it starts NULL)
CREATE TABLE SaleMaster (
    SaleId INT IDENTITY(1,1) PRIMARY KEY,
    InvoiceNo NVARCHAR(30) NULL,
    CustomerId INT NOT NULL,
    SaleDate DATETIME NOT NULL,
    BasicAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    GSTAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    TotalAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    ExtraCharges DECIMAL(18,2) NOT NULL DEFAULT 0,
    Discount DECIMAL(18,2) NOT NULL DEFAULT 0,
    NetAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    PaymentMode NVARCHAR(30) NULL,
    PaidAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    BalanceAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    Remark NVARCHAR(500) NULL,
    FOREIGN KEY (CustomerId) REFERENCES Customers(CustomerId)
)
GO

-- Sale bill lines (GSTPercent here, GSTPercentage in Products)
CREATE TABLE SaleDetails (
    SaleDetailId INT IDENTITY(1,1) PRIMARY KEY,
    SaleId INT NOT NULL,
    ProductId INT NOT NULL,
    Quantity DECIMAL(18,3) NOT NULL DEFAULT 0,
    SalePrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    BasicAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    GSTPercent DECIMAL(18,2) NOT NULL DEFAULT 0,
    GSTAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    TotalAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    FOREIGN KEY (SaleId) REFERENCES SaleMaster(SaleId),
    FOREIGN KEY (ProductId) REFERENCES Products(ProductId)
)
GO

-- Invoice number sequence per financial year ("25-26")
CREATE TABLE CustomerInvoiceSequences (
    FinancialYear NVARCHAR(10) NOT NULL PRIMARY KEY,
    LastNumber INT NOT NULL DEFAULT 0
)
GO

-- Customer receipts
CREATE TABLE CustomerPayments (
    PaymentId INT IDENTITY(1,1) PRIMARY KEY,
    CustomerId INT NOT NULL,
    PaymentDate DATETIME NOT NULL,
    Amount DECIMAL(18,2) NOT NULL DEFAULT 0,
    PaymentMode NVARCHAR(30) NULL,
    ReferenceNo NVARCHAR(100) NULL,
    Notes NVARCHAR(500) NULL,
    FOREIGN KEY (CustomerId) REFERENCES Customers(CustomerId)
)
GO

-- How each customer receipt is spread over sale bills
CREATE TABLE CustomerPaymentAllocations (
    AllocationId INT IDENTITY(1,1) PRIMARY KEY,
    PaymentId INT NOT NULL,
    SaleId INT NOT NULL,
    Amount DECIMAL(18,2) NOT NULL DEFAULT 0,
    FOREIGN KEY (PaymentId) REFERENCES CustomerPayments(PaymentId),
    FOREIGN KEY (SaleId) REFERENCES SaleMaster(SaleId)
)
GO

-- Purchase bills (PurchaseNo is ours, InvoiceNo is the supplier's)
CREATE TABLE PurchaseMaster (
    PurchaseId INT IDENTITY(1,1) PRIMARY KEY,
    PurchaseNo NVARCHAR(30) NULL,
    InvoiceNo NVARCHAR(50) NULL,
    SupplierId INT NOT NULL,
    PurchaseDate DATETIME NOT NULL,
    BasicAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    GSTAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    TotalAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    ExtraCharges DECIMAL(18,2) NOT NULL DEFAULT 0,
    Discount DECIMAL(18,2) NOT NULL DEFAULT 0,
    NetAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    PaymentMode NVARCHAR(30) NULL,
    PaidAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    BalanceAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    Remark NVARCHAR(500) NULL,
    FOREIGN KEY (SupplierId) REFERENCES Suppliers(SupplierId)
)
GO

-- Purchase bill lines
CREATE TABLE PurchaseDetails (
    PurchaseDetailId INT IDENTITY(1,1) PRIMARY KEY,
    PurchaseId INT NOT NULL,
    ProductId INT NOT NULL,
    Quantity DECIMAL(18,3) NOT NULL DEFAULT 0,
    PurchasePrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    BasicAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    GSTPercent DECIMAL(18,2) NOT NULL DEFAULT 0,
    GSTAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    TotalAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    FOREIGN KEY (PurchaseId) REFERENCES PurchaseMaster(PurchaseId),
    FOREIGN KEY (ProductId) REFERENCES Products(ProductId)
)
GO

-- Purchase number sequence per financial year
CREATE TABLE PurchaseSequences (
    FinancialYear NVARCHAR(10) NOT NULL PRIMARY KEY,
    LastNumber INT NOT NULL DEFAULT 0
)
GO

-- Payments to suppliers
CREATE TABLE SupplierPayments (
    PaymentId INT IDENTITY(1,1) PRIMARY KEY,
    SupplierId INT NOT NULL,
    PaymentDate DATETIME NOT NULL,
    Amount DECIMAL(18,2) NOT NULL DEFAULT 0,
    PaymentMode NVARCHAR(30) NULL,
    ReferenceNo NVARCHAR(100) NULL,
    Notes NVARCHAR(500) NULL,
    FOREIGN KEY (SupplierId) REFERENCES Suppliers(SupplierId)
)
GO

-- How each supplier payment is spread over purchase bills
CREATE TABLE SupplierPaymentAllocations (
    AllocationId INT IDENTITY(1,1) PRIMARY KEY,
    PaymentId INT NOT NULL,
    PurchaseId INT NOT NULL,
    Amount DECIMAL(18,2) NOT NULL DEFAULT 0,
    FOREIGN KEY (PaymentId) REFERENCES SupplierPayments(PaymentId),
    FOREIGN KEY (PurchaseId) REFERENCES PurchaseMaster(PurchaseId)
)
GO

-- Quotations (ConvertedSaleId stays NULL until converted to a sale)
CREATE TABLE QuotationMaster (
    QuotationId INT IDENTITY(1,1) PRIMARY KEY,
    QuotationNo NVARCHAR(30) NULL,
    CustomerId INT NOT NULL,
    QuotationDate DATETIME NOT NULL,
    ValidUntil DATETIME NULL,
    BasicAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    GSTAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    TotalAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    Discount DECIMAL(18,2) NOT NULL DEFAULT 0,
    NetAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    Remark NVARCHAR(500) NULL,
    ConvertedSaleId INT NULL,
    FOREIGN KEY (CustomerId) REFERENCES Customers(CustomerId)
)
GO

-- Quotation lines
CREATE TABLE QuotationDetails (
    QuotationDetailId INT IDENTITY(1,1) PRIMARY KEY,
    QuotationId INT NOT NULL,
    ProductId INT NOT NULL,
    Quantity DECIMAL(18,3) NOT NULL DEFAULT 0,
    SalePrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    BasicAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    GSTPercent DECIMAL(18,2) NOT NULL DEFAULT 0,
    GSTAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    TotalAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    FOREIGN KEY (QuotationId) REFERENCES QuotationMaster(QuotationId),
    FOREIGN KEY (ProductId) REFERENCES Products(ProductId)
)
GO

-- Quotation number sequence per financial year
CREATE TABLE QuotationSequences (
    FinancialYear NVARCHAR(10) NOT NULL PRIMARY KEY,
    LastNumber INT NOT NULL DEFAULT 0
)
GO

-- The shop's own details, bill printer and business type (one row)
CREATE TABLE ShopDetails (
    ShopId INT IDENTITY(1,1) PRIMARY KEY,
    ShopName NVARCHAR(200) NULL,
    ShopAddress NVARCHAR(500) NULL,
    Mobile1 NVARCHAR(50) NULL,
    Mobile2 NVARCHAR(50) NULL,
    Email NVARCHAR(200) NULL,
    GSTIN NVARCHAR(50) NULL,
    InvoiceHeader NVARCHAR(500) NULL,
    InvoiceFooter NVARCHAR(500) NULL,
    PaymentDetails NVARCHAR(500) NULL,
    BillPrinterName NVARCHAR(200) NULL,
    BillPrintFormat NVARCHAR(20) NULL,
    ShopVertical NVARCHAR(20) NOT NULL DEFAULT 'General'
)
GO

-- Staff
CREATE TABLE Employees (
    EmployeeId INT IDENTITY(1,1) PRIMARY KEY,
    EmployeeName NVARCHAR(200) NOT NULL,
    Phone NVARCHAR(50) NULL,
    MonthlySalary DECIMAL(18,2) NOT NULL DEFAULT 0,
    JoiningDate DATETIME NULL,
    IsActive BIT NOT NULL DEFAULT 1,
    CreatedDate DATETIME NOT NULL DEFAULT GETDATE()
)
GO

-- Expenses, including 'Salary' and 'Salary Advance' rows for an employee
CREATE TABLE Expenses (
    ExpenseId INT IDENTITY(1,1) PRIMARY KEY,
    ExpenseDate DATETIME NOT NULL,
    Category NVARCHAR(50) NOT NULL,
    EmployeeId INT NULL,
    Description NVARCHAR(500) NULL,
    Amount DECIMAL(18,2) NOT NULL DEFAULT 0,
    AdvanceDeducted DECIMAL(18,2) NOT NULL DEFAULT 0,
    CreatedBy NVARCHAR(50) NULL,
    FOREIGN KEY (EmployeeId) REFERENCES Employees(EmployeeId)
)
GO

-- Login users and their screen permissions
CREATE TABLE Users (
    UserId INT IDENTITY(1,1) PRIMARY KEY,
    Username NVARCHAR(50) NOT NULL UNIQUE,
    Password NVARCHAR(100) NOT NULL DEFAULT '',
    SuppliersScreen BIT NOT NULL DEFAULT 0,
    PurchaseScreen BIT NOT NULL DEFAULT 0,
    ProductsScreen BIT NOT NULL DEFAULT 0,
    CustomersScreen BIT NOT NULL DEFAULT 0,
    SaleScreen BIT NOT NULL DEFAULT 0,
    ReportsScreen BIT NOT NULL DEFAULT 0,
    SettingsScreen BIT NOT NULL DEFAULT 0,
    ExpenseScreen BIT NOT NULL DEFAULT 0,
    EmployeeScreen BIT NOT NULL DEFAULT 0
)
GO

-- Schema version for Melvalix.Core SchemaMigrator
CREATE TABLE SchemaVersion (
    Version INT NOT NULL
)
GO

-- First-run rows
INSERT INTO Customers (CustomerName, CustomerType, CreditDays, CreditLimit, IsActive, CreatedDate)
VALUES ('Walking Customer', 'Walking', 0, 0, 1, GETDATE())
GO
INSERT INTO ShopDetails (ShopName, ShopAddress, Mobile1, Mobile2, Email, GSTIN, InvoiceHeader, InvoiceFooter, PaymentDetails, BillPrinterName, BillPrintFormat, ShopVertical)
VALUES ('My Shop', '', '', '', '', '', '', '', '', '', 'Thermal80', 'General')
GO
INSERT INTO Users (Username, Password, SuppliersScreen, PurchaseScreen, ProductsScreen, CustomersScreen, SaleScreen, ReportsScreen, SettingsScreen, ExpenseScreen, EmployeeScreen)
VALUES ('admin', 'admin123', 1, 1, 1, 1, 1, 1, 1, 1, 1)
GO
