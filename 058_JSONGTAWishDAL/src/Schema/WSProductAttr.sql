-- Tables of the shared Wish attribute database (WSProductAttr.db), created by Helper when the database is new.
CREATE TABLE IF NOT EXISTS ProductAttribute (
    AttrName TEXT PRIMARY KEY,
    IsCustom BOOLEAN,
    RegularValidation TEXT,
    HelpDescribe TEXT
);
CREATE TABLE IF NOT EXISTS ProductAttrValue (
    SeqID INTEGER PRIMARY KEY,
    AttrName TEXT,
    Value TEXT,
    IsCommon BOOLEAN,
    IsUserIncrease BOOLEAN
);
