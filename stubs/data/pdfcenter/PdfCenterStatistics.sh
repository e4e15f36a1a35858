#!/bin/sh
# Stand-in for the PDF Center application: prints the statistics kept beside it.
cat "$(dirname "$0")/statistics.json"
