CREATE SCHEMA dbo;

CREATE TABLE dbo.dnn_ElroVan (RateId serial PRIMARY KEY, ModuleId int, UserId int, Rate int, IP text, DateAdded timestamp);

CREATE FUNCTION dbo.dnn_ElroVanList(int) RETURNS SETOF dbo.dnn_ElroVan AS
	'SELECT * FROM dbo.dnn_ElroVan WHERE ModuleId = $1 ORDER BY RateId' LANGUAGE sql;

CREATE FUNCTION dbo.dnn_ElroVanAdd(int, int, int, text, timestamp) RETURNS int AS
	'INSERT INTO dbo.dnn_ElroVan (ModuleId, UserId, Rate, IP, DateAdded) VALUES ($1, $2, $3, $4, $5) RETURNING RateId' LANGUAGE sql;

CREATE FUNCTION dbo.dnn_ElroVanDelete(int) RETURNS void AS
	'DELETE FROM dbo.dnn_ElroVan WHERE RateId = $1' LANGUAGE sql;

CREATE FUNCTION dbo.dnn_ElroVansClear(int) RETURNS void AS
	'DELETE FROM dbo.dnn_ElroVan WHERE ModuleId = $1' LANGUAGE sql;

CREATE FUNCTION dbo.dnn_ElroVanDetails(int) RETURNS TABLE (Votes int, Average float) AS
	'SELECT count(*)::int, avg(Rate)::float FROM dbo.dnn_ElroVan WHERE ModuleId = $1' LANGUAGE sql;
