CREATE TABLE IF NOT EXISTS "Customers" ("CustomerId" serial PRIMARY KEY, "Name" text);
CREATE TABLE IF NOT EXISTS "Workloads" ("WorkloadId" serial PRIMARY KEY, "CustomerId" int NOT NULL REFERENCES "Customers", "WorkloadStatusId" int NOT NULL);
CREATE TABLE IF NOT EXISTS "CustomerWorkloadBags" ("CustomerWorkloadBagId" serial PRIMARY KEY, "WorkloadId" int NOT NULL REFERENCES "Workloads", "OperatorLoginId" int NOT NULL);
