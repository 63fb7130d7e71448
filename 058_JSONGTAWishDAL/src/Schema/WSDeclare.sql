-- Table of the shared Wish declaration database (WSDeclare.db), created by Helper when the database is new.
-- LoadProductDeclare reads the columns by position, in this order.
CREATE TABLE IF NOT EXISTS WishSDeclare (
    SKU TEXT PRIMARY KEY,
    DECLAREPRICE REAL,
    DECLAREWEIGHT REAL,
    DECLARECOST REAL,
    DECLARETRADENAME TEXT,
    DECLARETRADENAMECN TEXT,
    DECLAREREMARK TEXT
);
