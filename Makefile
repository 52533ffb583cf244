install:
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y mono-fastcgi-server4 libmono-sqlite4.0-cil sqlite3 nginx curl

build: src/Bin/Ajax.dll src/App_Data/CAP.db

src/Bin/Ajax.dll: stubs/Ajax.cs
	mkdir -p src/Bin
	mcs -target:library -r:System.Web -out:$@ $<

src/App_Data/CAP.db:
	sqlite3 $@ < src/App_Data/CAP.sql

start: build
	fastcgi-mono-server4 /applications=/:$(CURDIR)/src /socket=tcp:127.0.0.1:9000 & trap "kill $$!" EXIT INT TERM; nginx -p $(CURDIR)/ -c nginx.conf

test: install build
	bash tests/run.sh

.PHONY: install build start test
