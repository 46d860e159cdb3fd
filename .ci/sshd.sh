#!/usr/bin/env bash
# Stand-in for the device the upload sends to: a local OpenSSH server on 127.0.0.1:2222 with user
# tomate, password tomate (the defaults of tests/UploadTests.cs). Another port may be given, e.g. 22 for
# the main window's upload, which uses Cssh.SSH_PORT. Safe to run again.
set -e
id tomate >/dev/null 2>&1 || useradd -m -s /bin/sh tomate
echo tomate:tomate | chpasswd
mkdir -p /run/sshd
ssh-keygen -A >/dev/null
port=${1:-2222}
pid=/run/sshd-$port.pid
[ -f $pid ] && kill -0 "$(cat $pid)" 2>/dev/null && exit 0
/usr/sbin/sshd -p "$port" -o ListenAddress=127.0.0.1 -o PasswordAuthentication=yes -o PidFile=$pid
