#!/bin/sh
# Starts Debian's dovecot-imapd (apt-get install dovecot-imapd) as a local IMAP server for the Gmail
# migration tests and runs: plain IMAP on 127.0.0.1:$IMAP_PORT (default 10143, no TLS), one user
# $IMAP_TEST_USER (default tester@example.com) with password $IMAP_TEST_PASSWORD (default app-password),
# mail kept as maildir under $DOVECOT_DIR (default /tmp/tortavel-dovecot). Run as root; running it again
# restarts the server with the same settings and keeps the mail. Point the program at it with the
# environment variables IMAP_HOST=127.0.0.1 IMAP_PORT=<port>; the tests read the same variables.
set -e
port=${IMAP_PORT:-10143}
user=${IMAP_TEST_USER:-tester@example.com}
password=${IMAP_TEST_PASSWORD:-app-password}
dir=${DOVECOT_DIR:-/tmp/tortavel-dovecot}
mkdir -p "$dir/run" "$dir/mail"
chown nobody:nogroup "$dir/mail"
echo "$user:{PLAIN}$password" > "$dir/users"
cat > "$dir/dovecot.conf" <<CONF
protocols = imap
listen = 127.0.0.1
base_dir = $dir/run
state_dir = $dir/run
log_path = $dir/dovecot.log
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain login
mail_location = maildir:$dir/mail/%u
passdb {
  driver = passwd-file
  args = $dir/users
}
userdb {
  driver = static
  args = uid=nobody gid=nogroup home=$dir/mail/%u
}
service imap-login {
  inet_listener imap {
    address = 127.0.0.1
    port = $port
  }
  inet_listener imaps {
    port = 0
  }
}
CONF
dovecot -c "$dir/dovecot.conf" stop 2>/dev/null || true
while [ -e "$dir/run/master.pid" ] && kill -0 "$(cat "$dir/run/master.pid")" 2>/dev/null; do sleep 0.2; done
dovecot -c "$dir/dovecot.conf"
echo "dovecot: IMAP on 127.0.0.1:$port, user $user"
