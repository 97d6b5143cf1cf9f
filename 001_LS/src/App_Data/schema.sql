-- Schema of the records page (MariaDB), loaded as root over the socket: mariadb < schema.sql
-- Recreates database data (uploads, dispatch/pack tables, the two reports) and database erp
-- (tBarcodeTrans, which stubs/sqlserver serves as the SQL Server ERP), with a few seed rows.
DROP DATABASE IF EXISTS data;
DROP DATABASE IF EXISTS erp;
CREATE DATABASE data;
CREATE DATABASE erp;
CREATE USER IF NOT EXISTS web@'%' IDENTIFIED BY 'web';
GRANT ALL ON data.* TO web@'%';
GRANT ALL ON erp.* TO web@'%';
USE data;
CREATE TABLE xperdyteupload (id INT AUTO_INCREMENT PRIMARY KEY, job_no VARCHAR(50), product VARCHAR(50),
  barcode VARCHAR(50), grade VARCHAR(50), mass VARCHAR(50));
-- Dispatched lots (issue rows, FBRAW) and packed lots (MF / BP rows); status 1 = copied to the ERP.
CREATE TABLE dispatch_processingv3_core (id INT AUTO_INCREMENT PRIMARY KEY, job_no VARCHAR(50),
  cost_code VARCHAR(50), barcode VARCHAR(50), mbarcode VARCHAR(50), qty DECIMAL(12,3),
  date_entered DATETIME, date_issued DATETIME, status INT NOT NULL DEFAULT 0);
CREATE TABLE dispatch_processingv3_core2 LIKE dispatch_processingv3_core;
CREATE TABLE dispatch_processingv2_core4 LIKE dispatch_processingv3_core;
CREATE TABLE dispatch_processingv2_core3 LIKE dispatch_processingv3_core;
CREATE TABLE packdatev1_core LIKE dispatch_processingv3_core;
ALTER TABLE packdatev1_core ADD transtype VARCHAR(10);
CREATE TABLE packdatev1_core2 LIKE packdatev1_core;
-- The reports read the rows of those tables, in the order the page reads them by position.
CREATE VIEW xperdytereport AS
  SELECT job_no, cost_code, barcode, qty, date_entered, date_issued, status FROM dispatch_processingv3_core
  UNION ALL SELECT job_no, cost_code, barcode, qty, date_entered, date_issued, status FROM dispatch_processingv3_core2
  UNION ALL SELECT job_no, cost_code, barcode, qty, date_entered, date_issued, status FROM dispatch_processingv2_core4
  UNION ALL SELECT job_no, cost_code, barcode, qty, date_entered, date_issued, status FROM dispatch_processingv2_core3;
CREATE VIEW packedreport AS
  SELECT job_no, cost_code, barcode, qty, date_entered, date_issued, status, transtype FROM packdatev1_core
  UNION ALL SELECT job_no, cost_code, barcode, qty, date_entered, date_issued, status, transtype FROM packdatev1_core2;
INSERT INTO dispatch_processingv3_core (job_no, cost_code, barcode, mbarcode, qty, date_entered, date_issued) VALUES
  ('J100', 'C10', 'D0001', 'M0001', 5, '2024-03-01 08:00', '2024-03-01 09:00');
INSERT INTO dispatch_processingv2_core3 (job_no, cost_code, barcode, mbarcode, qty, date_entered, date_issued) VALUES
  ('J100', 'C10', 'D0002', 'M0001', 7, '2024-03-01 08:10', '2024-03-01 09:10');
INSERT INTO packdatev1_core (job_no, cost_code, barcode, mbarcode, qty, date_entered, date_issued, transtype) VALUES
  ('J200', 'C20', 'P0001', 'M0002', 12.345, '2024-03-02 08:00', '2024-03-02 09:00', 'MF');
INSERT INTO packdatev1_core2 (job_no, cost_code, barcode, mbarcode, qty, date_entered, date_issued, transtype) VALUES
  ('J200', 'C20', 'P0002', 'M0002', NULL, '2024-03-02 08:10', '2024-03-02 09:10', 'BP');
-- The ERP table that the page inserts into; dates arrive as the text the page sends.
CREATE TABLE erp.tBarcodeTrans (id INT AUTO_INCREMENT PRIMARY KEY, JobNo VARCHAR(50), TransType VARCHAR(10),
  CostCode VARCHAR(50), Store VARCHAR(20), WCCode VARCHAR(20), LotDesc VARCHAR(50), Qty1 DECIMAL(12,2),
  DateEntered VARCHAR(30), DateIssued VARCHAR(30), PostedStatus VARCHAR(20), Linenum INT);
