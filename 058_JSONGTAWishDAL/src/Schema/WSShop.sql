-- Table of the shared Wish shop database (WSShop.db), created by Helper when the database is new.
CREATE TABLE IF NOT EXISTS WishShop (
    ShopSeqID INTEGER PRIMARY KEY,
    LoginMemberId INTEGER,
    ShopName TEXT,
    ShopToken TEXT,
    ShopMerchantId TEXT,
    RefreshToken TEXT,
    UpdateTime DATETIME,
    OrderLastTime DATETIME,
    IsEnable BOOLEAN
);
