# Stand-in for a SharePoint site, which can't be had here. `python3 stubs/sharepoint.py FOLDER PORT` serves
# FOLDER on 127.0.0.1:PORT (0: any free port) and prints its URL. A POST of the Lists web service's
# GetListItems lists FOLDER/<web's path>/<Folder>; a GET serves the file of FOLDER at the URL's path.
import os, sys, xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import quote, unquote
from xml.sax.saxutils import quoteattr

SOAP = 'http://schemas.microsoft.com/sharepoint/soap/'


class Site(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def do_POST(self):
        request = ET.fromstring(self.rfile.read(int(self.headers['Content-Length'])))
        folder = unquote(self.path).rsplit('/_vti_bin/', 1)[0] + '/' + (request.findtext('.//{%s}Folder' % SOAP) or '')
        path = os.path.join(sys.argv[1], folder.strip('/'))
        rows = ''.join('<z:row ows_FileLeafRef=%s ows_FSObjType="%d;#%d" ows_EncodedAbsUrl=%s />' % (
            quoteattr('%d;#%s' % (i, name)), i, os.path.isdir(os.path.join(path, name)),
            quoteattr('http://%s%s' % (self.headers['Host'], quote(folder + '/' + name))))
            for i, name in enumerate(sorted(os.listdir(path)), 1))
        self.answer(('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
                     '<soap:Body><GetListItemsResponse xmlns="%s"><GetListItemsResult><listitems xmlns:rs="urn:schemas-microsoft-com:rowset" '
                     'xmlns:z="#RowsetSchema"><rs:data>%s</rs:data></listitems></GetListItemsResult></GetListItemsResponse></soap:Body>'
                     '</soap:Envelope>' % (SOAP, rows)).encode(), 'text/xml; charset=utf-8')

    def do_GET(self):
        with open(os.path.join(sys.argv[1], unquote(self.path).strip('/')), 'rb') as file:
            self.answer(file.read(), 'application/octet-stream')

    def answer(self, body, type):
        self.send_response(200)
        self.send_header('Content-Type', type)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


server = ThreadingHTTPServer(('127.0.0.1', int(sys.argv[2])), Site)
print('http://127.0.0.1:%d' % server.server_port, flush=True)
server.serve_forever()
