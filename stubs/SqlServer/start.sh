#!/usr/bin/env bash
# Starts the SQL Server stand-in on 127.0.0.1,${1:-14330} with fresh databases made from the scripts.
cd "$(dirname "$0")/../.."
exec dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll "${1:-14330}" stubs/SqlServer/data \
  Lorveto=002_Lorveto6/sql/schema.sql,002_Lorveto6/sql/sample.sql \
  LIS=stubs/SqlServer/lis.sql LIS_out=stubs/SqlServer/lis_out.sql
