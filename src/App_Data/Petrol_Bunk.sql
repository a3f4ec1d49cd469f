-- Petrol_Bunk on PostgreSQL: the tables of Models/Petrol_Bunk.edmx and the rows the jobs begin with.
CREATE SCHEMA dbo;
CREATE TABLE dbo."TblAdmin" ("AdminId" serial PRIMARY KEY, "LoginId" text, "Password" text, "RowStatus" integer, "InsertedDate" timestamp);
CREATE TABLE dbo."TblAttedance" ("AttId" serial PRIMARY KEY, "EmpId" integer, "AttDate" timestamp, "InsertedDate" timestamp, "OT" text, "AttStatus" text);
CREATE TABLE dbo."TblCompany" ("CmpId" serial PRIMARY KEY, "CmpName" text, "Mob" text, "GSTNo" text, "Address" text);
CREATE TABLE dbo."TblCreadit" ("CreaditId" serial PRIMARY KEY, "CustomerId" integer, "PaymentType" text, "RefNo" text, "Amt" numeric(18,2), "RowStatus" integer, "PaidDate" timestamp, "InsertedDate" timestamp, "ModifiedDate" timestamp, "PetrolType" text, "Litrs" numeric(18,2), "Remarks" text, "PaidAmt" numeric(18,2), "MachineId" integer, "RemAmt" numeric(18,2), "Price" numeric(18,2), "Type" text);
CREATE TABLE dbo."TblCustomer" ("CustId" serial PRIMARY KEY, "CustName" text, "Mob" text, "Address" text, "RowStatus" integer, "ModifiedDate" timestamp, "InsertedDate" timestamp, "RemAmt" numeric(18,2));
CREATE TABLE dbo."TblEmployee" ("EmployeeId" serial PRIMARY KEY, "EmpName" text, "Mob" text, "Address" text, "RowStatus" integer, "ModifiedDate" timestamp, "InsertedDate" timestamp, "EmpType" text, "LoginId" text, "Password" text, "ShiftType" text, "SalAmt" numeric(18,2), "OtAmt" numeric(18,2), "AadharCardNo" text, "EmpImg" text);
CREATE TABLE dbo."TblExpensive" ("ExpensiveId" serial PRIMARY KEY, "Particulars" text, "Amt" numeric(18,2), "Remarks" text, "PaidDate" timestamp, "InsertedDate" timestamp, "RowStatus" integer);
CREATE TABLE dbo."TblMachine" ("MachineId" serial PRIMARY KEY, "MachineName" text, "RowStaus" integer, "InsertedDate" timestamp, "ModifiedDate" timestamp);
CREATE TABLE dbo."TblMachineReading" ("MachinReadId" serial PRIMARY KEY, "MachineId" integer, "ReadingDate" timestamp, "ReadingVal" numeric(18,2), "InsertedDate" timestamp, "ModifidDate" timestamp, "CloseReadingVal" numeric(18,2), "CloseReadingDate" timestamp, "Sales" numeric(18,2), "TestingLtr" numeric(18,2), "FindSales" numeric(18,2), "Price" numeric(18,2), "TotAmt" numeric(18,2), "RowStatus" integer, "NextOpnReading" numeric(18,2));
CREATE TABLE dbo."TblMachineReadingDetail" ("MachinReadDetId" serial PRIMARY KEY, "MachineId" integer, "ReadingDate" timestamp, "ReadingVal" numeric(18,2), "CustomerId" integer, "RowStatus" integer, "InsertedDate" timestamp, "Price" numeric(18,2), "StockType" text);
CREATE TABLE dbo."TblParticular" ("PartirId" serial PRIMARY KEY, "Particulars" text, "RowStatus" integer, "InsertedDate" timestamp);
INSERT INTO dbo."TblAdmin" ("LoginId", "Password", "RowStatus", "InsertedDate") VALUES ('admin', 'admin', 0, now());
INSERT INTO dbo."TblCompany" ("CmpId", "CmpName") VALUES (1, 'Petrol Bunk');
ALTER SEQUENCE dbo."TblCompany_CmpId_seq" RESTART WITH 2;
INSERT INTO dbo."TblMachine" ("MachineId", "MachineName", "RowStaus", "InsertedDate") VALUES (1, 'Petrol', 0, now()), (2, 'Petrol 2', 0, now()), (3, 'Diesel', 0, now());
ALTER SEQUENCE dbo."TblMachine_MachineId_seq" RESTART WITH 4;
