-- Named XAML documents and the functions that the service calls, one per result set.
-- Arguments are quoted: the data layer passes them by the column names of the parameter sets.
CREATE TABLE "XamlDocument" ("Name" text PRIMARY KEY, "Xaml" text NOT NULL);

CREATE FUNCTION RootXaml("Name" text) RETURNS TABLE ("Xaml" text) LANGUAGE sql
AS 'SELECT d."Xaml" FROM "XamlDocument" d WHERE d."Name" = $1';

CREATE FUNCTION XAMLFiltr("Name" text) RETURNS TABLE ("Xaml" text) LANGUAGE sql
AS 'SELECT d."Xaml" FROM "XamlDocument" d WHERE d."Name" = $1';

CREATE FUNCTION DSXamlReverse("Xaml" text) RETURNS TABLE ("Name" text) LANGUAGE sql
AS 'SELECT d."Name" FROM "XamlDocument" d WHERE d."Xaml" = $1';
