# make: the stand-in Windows library (gcc), then the updater (xbuild) into bin/.
# make test: the NUnit tests under xvfb-run. make run: the updater with the stand-ins in stubs/.
OUT = bin
TESTOUT = $(OUT)/tests
XBUILD = xbuild /nologo /v:minimal
export PATH := $(CURDIR)/stubs:$(PATH)
BT_RADIO ?= $(CURDIR)/$(OUT)/bt_radio
RUNNING_SERVICES ?= $(CURDIR)/$(OUT)/running_services
EXECUTION_STATE ?= $(CURDIR)/$(OUT)/execution_state
SERVICES = RzActionSvc 'Ixtelin Chroma SDK Server' 'Ixtelin Chroma SDK Service' \
	'Ixtelin Game Manager Service' 'Ixtelin Synapse Service'

all: $(OUT)/libbthprops.cpl.so $(OUT)/libkernel32.so
	$(XBUILD) src/AtherisCustomerFWU.csproj

%.so: stubs/winapi.c
	mkdir -p $(dir $@)
	gcc -shared -fPIC -Wall -o $@ $<

test: all $(TESTOUT)/libbthprops.cpl.so $(TESTOUT)/libkernel32.so
	$(XBUILD) tests/AtherisCustomerFWU.Tests.csproj
	BT_RADIO=$(CURDIR)/$(TESTOUT)/bt_radio RUNNING_SERVICES=$(CURDIR)/$(TESTOUT)/running_services \
	EXECUTION_STATE=$(CURDIR)/$(TESTOUT)/execution_state \
	xvfb-run -a nunit-console -nologo -noshadow $(TESTOUT)/AtherisCustomerFWU.Tests.dll

run: all
	echo '1 0 6' > $(OUT)/bt_radio
	printf '%s\n' $(SERVICES) > $(OUT)/running_services
	BT_RADIO=$(BT_RADIO) RUNNING_SERVICES=$(RUNNING_SERVICES) EXECUTION_STATE=$(EXECUTION_STATE) \
	mono $(OUT)/AtherisCustomerFWU.exe $(ARGS)

clean:
	rm -rf $(OUT) obj

.PHONY: all test run clean
