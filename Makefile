# Builds the shared library, the programs and the test suite into bin/ with Mono.
MCS = mcs
MCSFLAGS = -sdk:4.5 -nowarn:168,169,219,414,649,0618
FORMS = -r:System.dll -r:System.Drawing.dll -r:System.Windows.Forms.dll

GALNETIA_SRC = $(wildcard Galnetia/*.cs)
TESTS_SRC = $(wildcard tests/*.cs)
WELREVIA_SRC = $(shell find WelreVia -name '*.cs')
RCSPECTRAN_SRC = $(shell find RCSpectrAn -name '*.cs')
TORTAVO_SRC = $(shell find TortaVo -name '*.cs')
PLACEHOLDERS = resources/placeholder.png resources/placeholder16.png resources/placeholder.ico

all: bin/Galnetia.dll bin/WelreVia.exe bin/RCSpectrAn.exe bin/TortaVo.exe bin/rtsline.so modules

bin:
	mkdir -p bin

bin/RCDialogBox.MyResx.resources: Galnetia/MyResx.resx $(PLACEHOLDERS) | bin
	resgen $< $@

bin/Galnetia.dll: $(GALNETIA_SRC) bin/RCDialogBox.MyResx.resources
	$(MCS) $(MCSFLAGS) -target:library -out:$@ $(FORMS) -resource:bin/RCDialogBox.MyResx.resources,RCDialogBox.MyResx.resources $(GALNETIA_SRC)

bin/WelreVia.Form1.resources: WelreVia/Form1.resx $(PLACEHOLDERS) | bin
	resgen $< $@

bin/WelreVia.MyResources.resources: WelreVia/MyResources.resx | bin
	resgen $< $@

bin/WelreVia.exe: $(WELREVIA_SRC) bin/Galnetia.dll bin/WelreVia.Form1.resources bin/WelreVia.MyResources.resources
	$(MCS) $(MCSFLAGS) -target:winexe -out:$@ $(FORMS) -r:bin/Galnetia.dll \
		-resource:bin/WelreVia.Form1.resources,WelreVia.Form1.resources -resource:bin/WelreVia.MyResources.resources,WelreVia.MyResources.resources $(WELREVIA_SRC)

bin/RCSpectrAn.Form1.resources: RCSpectrAn/Form1.resx $(PLACEHOLDERS) | bin
	resgen $< $@

bin/RCSpectrAn.MyResources.resources: RCSpectrAn/MyResources.resx | bin
	resgen $< $@

bin/RCSpectrAn.exe: $(RCSPECTRAN_SRC) bin/Galnetia.dll bin/RCSpectrAn.Form1.resources bin/RCSpectrAn.MyResources.resources
	$(MCS) $(MCSFLAGS) -target:winexe -out:$@ $(FORMS) -r:bin/Galnetia.dll \
		-resource:bin/RCSpectrAn.Form1.resources,RCSpectrAn.Form1.resources -resource:bin/RCSpectrAn.MyResources.resources,RCSpectrAn.MyResources.resources $(RCSPECTRAN_SRC)

bin/TortaVo.Properties.Resources.resources: TortaVo/Properties/Resources.resx $(PLACEHOLDERS) | bin
	resgen $< $@

bin/TortaVo.exe: $(TORTAVO_SRC) bin/Galnetia.dll bin/TortaVo.Properties.Resources.resources
	$(MCS) $(MCSFLAGS) -target:winexe -out:$@ $(FORMS) -r:bin/Galnetia.dll -r:Microsoft.VisualBasic.dll \
		-resource:bin/TortaVo.Properties.Resources.resources,TortaVo.Properties.Resources.resources $(TORTAVO_SRC)

modules: | bin
	mkdir -p bin/Modules
	cp Modules/*.rmd bin/Modules/

bin/rtsline.so: stubs/rc232/rtsline.c | bin
	gcc -shared -fPIC -O2 -o $@ $< -ldl

bin/Tests.exe: $(TESTS_SRC) all
	$(MCS) $(MCSFLAGS) -out:$@ $(FORMS) -r:bin/Galnetia.dll -r:bin/TortaVo.exe $(TESTS_SRC)

# The suite runs against the module stand-in on a link of its own, stopped afterwards.
TEST_LINK = /tmp/ttyRC232test
test: bin/Tests.exe
	rm -f $(TEST_LINK).rts $(TEST_LINK).button && mkfifo $(TEST_LINK).button
	python3 stubs/rc232/rc232.py $(TEST_LINK) bin/Modules/RC232.rmd <> $(TEST_LINK).button & echo $$! > $(TEST_LINK).pid; \
	sleep 1; \
	cd bin && RC232_PORT=$(TEST_LINK) RC232_RTS=$(TEST_LINK).rts LD_PRELOAD=$$PWD/rtsline.so \
		MONO_GC_PARAMS=nursery-size=64m MONO_DEBUG=no-gdb-backtrace xvfb-run -a mono Tests.exe; \
	status=$$?; kill `cat $(TEST_LINK).pid`; exit $$status

clean:
	rm -rf bin

.PHONY: all modules test clean
