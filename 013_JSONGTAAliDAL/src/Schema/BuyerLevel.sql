-- 买家信誉等级库（DatabaseInfo.AliBuyerLevel）
CREATE TABLE IF NOT EXISTS BuyerLevels (
    BuyerLoginCn TEXT PRIMARY KEY,
    Level TEXT,
    UpdateTime DATETIME
);
