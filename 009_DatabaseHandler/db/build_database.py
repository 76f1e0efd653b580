#!/usr/bin/env python3
"""Builds a database file from SQL text: build_database.py <script.sql> <out.db3>.

The driver database (database.db3, read by SqliteDatabaseHandler and MemoryBanksDatabaseHandler)
is kept as SQL text in this folder and made into the file at build time (DatabaseHandler.csproj).
"""
import os
import sqlite3
import sys

script, target = sys.argv[1], sys.argv[2]
os.makedirs(os.path.dirname(os.path.abspath(target)), exist_ok=True)
temporary = target + ".tmp"
if os.path.exists(temporary):
    os.remove(temporary)
with open(script, encoding="utf-8") as source:
    sql = source.read()
connection = sqlite3.connect(temporary)
connection.executescript(sql)
connection.commit()
connection.close()
os.replace(temporary, target)
