#!/bin/bash
# Installs the prerequisites: Mono with its FastCGI server, nginx, and Azurite from npm.
set -e
cd "$(dirname "$0")"
apt-get update -qq
DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel mono-fastcgi-server4 nginx curl
npm ci --no-audit --no-fund
