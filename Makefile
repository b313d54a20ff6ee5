# Builds the shared library, the programs and the test suite into bin/ with Mono.
MCS = mcs
MCSFLAGS = -sdk:4.5 -nowarn:168,169,219,414,649,0618
FORMS = -r:System.dll -r:System.Drawing.dll -r:System.Windows.Forms.dll

GALNETIA_SRC = $(wildcard 001_Galnetia/src/*.cs 002_Galnetia/src/*.cs 003_Galnetia/src/*.cs 006_Galnetia/src/*.cs 007_Galnetia/src/*.cs)
TESTS_SRC = $(wildcard tests/*.cs)

all: bin/Galnetia.dll bin/rtsline.so modules

bin:
	mkdir -p bin

bin/RCDialogBox.MyResx.resources: 006_Galnetia/src/MyResx.resx resources/placeholder.png | bin
	resgen $< $@

bin/Galnetia.dll: $(GALNETIA_SRC) bin/RCDialogBox.MyResx.resources
	$(MCS) $(MCSFLAGS) -target:library -out:$@ $(FORMS) -resource:bin/RCDialogBox.MyResx.resources,RCDialogBox.MyResx $(GALNETIA_SRC)

modules: | bin
	mkdir -p bin/Modules
	cp Modules/*.rmd bin/Modules/

bin/rtsline.so: stubs/rc232/rtsline.c | bin
	gcc -shared -fPIC -O2 -o $@ $< -ldl

bin/Tests.exe: $(TESTS_SRC) all
	$(MCS) $(MCSFLAGS) -out:$@ $(FORMS) -r:bin/Galnetia.dll $(TESTS_SRC)

# The suite runs against the module stand-in on a link of its own, stopped afterwards.
TEST_LINK = /tmp/ttyRC232test
test: bin/Tests.exe
	rm -f $(TEST_LINK).rts $(TEST_LINK).button && mkfifo $(TEST_LINK).button
	python3 stubs/rc232/rc232.py $(TEST_LINK) bin/Modules/RC232.rmd <> $(TEST_LINK).button & echo $$! > $(TEST_LINK).pid; \
	sleep 1; \
	cd bin && RC232_PORT=$(TEST_LINK) RC232_RTS=$(TEST_LINK).rts LD_PRELOAD=$$PWD/rtsline.so xvfb-run -a mono Tests.exe; \
	status=$$?; kill `cat $(TEST_LINK).pid`; exit $$status

clean:
	rm -rf bin

.PHONY: all modules test clean
