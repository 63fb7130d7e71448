-- 物流库（DatabaseInfo.LogisticsDB）：国家代码
CREATE TABLE IF NOT EXISTS CountryCode (
    Code TEXT PRIMARY KEY,
    EnName TEXT,
    CnName TEXT
);
