#!/usr/bin/env python3
"""Stand-in for a Flow instance and for the update service, web servers that are not to be had
here: serves a folder laid out by URL, read-only, on loopback.

A Flow instance's folder holds blade/preferences (an XML document with DBLocation and DBName),
blade/election/event/<sourceID> (the event's feed XML) and the headshot images. The update
service's folder holds one record a product, <product>.xml (Version, InstallerURL and
ReleaseNotesURL); a product with no record is not in the Check For Updates database.

Usage: python3 stubs/serve.py FOLDER PORT
"""
import functools
import http.server
import sys

folder, port = sys.argv[1], int(sys.argv[2])
handler = functools.partial(http.server.SimpleHTTPRequestHandler, directory=folder)
http.server.ThreadingHTTPServer(("127.0.0.1", port), handler).serve_forever()
