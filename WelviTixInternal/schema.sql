-- The engine's database: a table per stored kind. Each row holds the entity's audit columns,
-- its portal id where it has one, and the entity's XML as its body.

-- Surveys (Kind 0), survey templates (Kind 1) and questions templates (Kind 2).
CREATE TABLE Questionnaires (
    Id INTEGER PRIMARY KEY,
    Kind INTEGER NOT NULL,
    PortalId INTEGER,
    CreatedBy INTEGER,
    CreatedAt TIMESTAMP,
    UpdatedBy INTEGER,
    UpdatedAt TIMESTAMP,
    DeletedBy INTEGER,
    DeletedAt TIMESTAMP,
    Body TEXT
);

CREATE TABLE Themes (
    Id INTEGER PRIMARY KEY,
    CreatedBy INTEGER,
    CreatedAt TIMESTAMP,
    UpdatedBy INTEGER,
    UpdatedAt TIMESTAMP,
    DeletedBy INTEGER,
    DeletedAt TIMESTAMP,
    Body TEXT
);

-- Page templates, controls and resources, told apart by their base media type (Kind).
CREATE TABLE MediaResources (
    Id INTEGER PRIMARY KEY,
    Kind INTEGER NOT NULL,
    CreatedBy INTEGER,
    CreatedAt TIMESTAMP,
    UpdatedBy INTEGER,
    UpdatedAt TIMESTAMP,
    DeletedBy INTEGER,
    DeletedAt TIMESTAMP,
    Body TEXT
);

CREATE TABLE Languages (
    Id INTEGER PRIMARY KEY,
    LocaleName VARCHAR(20) NOT NULL
);

INSERT INTO Languages (Id, LocaleName) VALUES (1031, 'de-DE');
INSERT INTO Languages (Id, LocaleName) VALUES (1033, 'en-US');
INSERT INTO Languages (Id, LocaleName) VALUES (1034, 'es-ES');
INSERT INTO Languages (Id, LocaleName) VALUES (1036, 'fr-FR');
INSERT INTO Languages (Id, LocaleName) VALUES (2057, 'en-GB');
