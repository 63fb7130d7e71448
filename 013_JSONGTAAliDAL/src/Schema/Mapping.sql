-- 类目、属性映射库（DatabaseInfo.AliMappingDB）
CREATE TABLE IF NOT EXISTS AliCategoryMapping (
    SourceCateName TEXT PRIMARY KEY,
    TargetCateId INTEGER
);
CREATE TABLE IF NOT EXISTS AliAttributeMapping (
    CateId INTEGER,
    SourceAttrName TEXT,
    SourceAttrValue TEXT,
    TargetAttrId INTEGER,
    TargetAttrValue TEXT,
    PRIMARY KEY (CateId, SourceAttrName, SourceAttrValue)
);
