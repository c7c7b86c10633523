-- Stand-in for Microsoft SQL Server: compatibility objects installed in each PostgreSQL database,
-- so that the T-SQL the program sends runs as SQL Server would run it.
CREATE EXTENSION IF NOT EXISTS citext;
CREATE DOMAIN uniqueidentifier AS uuid;
CREATE DOMAIN datetime AS timestamp(3);
CREATE DOMAIN smalldatetime AS timestamp(0);
CREATE DOMAIN ntext AS text;
CREATE DOMAIN image AS bytea;
CREATE DOMAIN tinyint AS smallint;
CREATE FUNCTION newid() RETURNS uuid LANGUAGE sql AS 'SELECT gen_random_uuid()';
CREATE FUNCTION getdate() RETURNS timestamp LANGUAGE sql AS 'SELECT localtimestamp::timestamp(3)';
CREATE FUNCTION len(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim($1))';
CREATE FUNCTION str(double precision, integer DEFAULT 10, integer DEFAULT 0) RETURNS text LANGUAGE sql IMMUTABLE
  AS 'SELECT lpad(round($1::numeric, $3)::text, $2)';
CREATE FUNCTION charindex(text, text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT strpos($2, $1)';
CREATE FUNCTION round(double precision, integer) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT round($1::numeric, $2)::double precision';
CREATE FUNCTION text_plus(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1 || $2';
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = text_plus);
CREATE FUNCTION bool_eq_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
CREATE FUNCTION bool_ne_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> ($2 <> 0)';
CREATE FUNCTION int_eq_bool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT ($1 <> 0) = $2';
CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = bool_eq_int);
CREATE OPERATOR <> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = bool_ne_int);
CREATE OPERATOR = (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = int_eq_bool);
-- 0 and 1 are stored into bit (boolean) columns as SQL Server does
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;
CREATE VIEW sysobjects AS
  SELECT c.oid::integer AS id, c.relname::citext AS name,
         CASE c.relkind WHEN 'r' THEN 'U' WHEN 'v' THEN 'V' ELSE 'S' END::text AS xtype
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
  WHERE n.nspname = 'public' AND c.relkind IN ('r', 'v');
CREATE FUNCTION object_id(text) RETURNS integer LANGUAGE sql STABLE AS
  $$SELECT c.oid::integer FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
    WHERE n.nspname = 'public' AND c.relname = lower(replace(replace(regexp_replace($1, '^(\[?dbo\]?\.)', '', 'i'), '[', ''), ']', ''))$$;
CREATE FUNCTION objectproperty(integer, text) RETURNS integer LANGUAGE sql STABLE AS
  $$SELECT CASE WHEN lower($2) = 'isusertable' THEN (SELECT CASE relkind WHEN 'r' THEN 1 ELSE 0 END FROM pg_class WHERE oid = $1::oid) END$$;
CREATE VIEW syscolumns AS
  SELECT a.attrelid::integer AS id, a.attname::citext AS name, a.attnum::integer AS colid
  FROM pg_attribute a JOIN sysobjects o ON o.id = a.attrelid::integer
  WHERE a.attnum > 0 AND NOT a.attisdropped;
