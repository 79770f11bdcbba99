-- The subscriber count procedure, in PostgreSQL's SQL
CREATE SCHEMA dbo;

CREATE TABLE dbo.subscriber
(
    subscriber_id integer PRIMARY KEY
);

-- One row: the number of subscribers
CREATE FUNCTION dbo.tpzp_cust_sub_count()
RETURNS TABLE ("SUB_COUNT" bigint)
LANGUAGE sql
AS $$
    SELECT count(*) FROM dbo.subscriber;
$$;
