/*
 * Stand-in for FTDI's LibMPSSE.dll (SPI over an FT2232H/FT232H MPSSE channel) with the calls FlashFPGA (012)
 * makes, and behind it the SPI flash of the tester's PHY/FPGA: a 4 MB serial NOR flash (JEDEC ID 20 BA 16,
 * commands 9F READ ID, AB release power-down, 05 read status, 06/04 write enable/disable, 01 write status,
 * C7 chip erase, D8 64 KB sector erase, 02 page program, 03 read, 0B fast read), kept in a file:
 * $LIBMPSSE_FLASH_FILE, else LibMPSSE_flash.bin in the working directory. One channel; each SPI call is one
 * chip-select framed transaction. Built by 012's project (cc) as LibMPSSE.Dll.so next to the assemblies.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint32_t FT_STATUS;
enum { FT_OK = 0, FT_INVALID_HANDLE = 1, FT_DEVICE_NOT_FOUND = 2, FT_DEVICE_NOT_OPENED = 3, FT_IO_ERROR = 4, FT_INVALID_PARAMETER = 6 };

typedef struct { uint32_t ClockRate; uint8_t LatencyTimer; uint32_t configOptions; uint32_t Pin; } ChannelConfig;
typedef struct { uint32_t Flags, Type, ID, LocId; char SerialNumber[16]; char Description[64]; void *ftHandle; } FT_DEVICE_LIST_INFO_NODE;

#define FLASH_SIZE (4u * 1024u * 1024u)
#define CHANNELS 1u
#define SR_WIP 0x01
#define SR_WEL 0x02

static FILE *flash = NULL;
static uint8_t status_reg = 0;
static int open_channels = 0;

static const char *flash_path(void)
{
    const char *path = getenv("LIBMPSSE_FLASH_FILE");
    return path && *path ? path : "LibMPSSE_flash.bin";
}

static int flash_open(void)
{
    if (flash)
        return 1;
    flash = fopen(flash_path(), "r+b");
    if (!flash) {
        static uint8_t erased[4096];
        memset(erased, 0xFF, sizeof erased);
        flash = fopen(flash_path(), "w+b");
        if (!flash)
            return 0;
        for (uint32_t i = 0; i < FLASH_SIZE; i += sizeof erased)
            fwrite(erased, 1, sizeof erased, flash);
        fflush(flash);
    }
    return 1;
}

static void flash_fill(uint32_t addr, uint32_t len, uint8_t value)
{
    uint8_t block[4096];
    memset(block, value, sizeof block);
    fseek(flash, (long)addr, SEEK_SET);
    while (len > 0) {
        uint32_t n = len < sizeof block ? len : sizeof block;
        fwrite(block, 1, n, flash);
        len -= n;
    }
    fflush(flash);
}

static void flash_read(uint32_t addr, uint8_t *out, uint32_t len)
{
    for (uint32_t i = 0; i < len; i++) {
        uint32_t a = (addr + i) % FLASH_SIZE;
        int c;
        fseek(flash, (long)a, SEEK_SET);
        c = fgetc(flash);
        out[i] = c == EOF ? 0xFF : (uint8_t)c;
    }
}

/* Page program: bits only go 1 -> 0; the address wraps inside its 256-byte page. */
static void flash_program(uint32_t addr, const uint8_t *data, uint32_t len)
{
    uint32_t page = addr & ~0xFFu;
    for (uint32_t i = 0; i < len; i++) {
        uint32_t a = (page | ((addr + i) & 0xFF)) % FLASH_SIZE;
        uint8_t old;
        flash_read(a, &old, 1);
        old &= data[i];
        fseek(flash, (long)a, SEEK_SET);
        fputc(old, flash);
    }
    fflush(flash);
}

static uint32_t address(const uint8_t *out) { return ((uint32_t)out[1] << 16) | ((uint32_t)out[2] << 8) | out[3]; }

/* One chip-select framed transaction: out is what goes to the flash, in (may be NULL) what comes back. */
static void transaction(const uint8_t *out, uint8_t *in, uint32_t n)
{
    if (in)
        memset(in, 0, n);
    if (n == 0 || !flash_open())
        return;
    switch (out[0]) {
    case 0x9F:
        if (in && n > 1) in[1] = 0x20;
        if (in && n > 2) in[2] = 0xBA;
        if (in && n > 3) in[3] = 0x16;
        break;
    case 0x05:
        for (uint32_t i = 1; in && i < n; i++) in[i] = status_reg;
        break;
    case 0x06: status_reg |= SR_WEL; break;
    case 0x04: status_reg &= (uint8_t)~SR_WEL; break;
    case 0x01:
        if ((status_reg & SR_WEL) && n > 1)
            status_reg = (uint8_t)(out[1] & 0x9C);
        break;
    case 0xC7:
        if (status_reg & SR_WEL) { flash_fill(0, FLASH_SIZE, 0xFF); status_reg &= (uint8_t)~SR_WEL; }
        break;
    case 0xD8:
        if ((status_reg & SR_WEL) && n >= 4) { flash_fill(address(out) & ~0xFFFFu, 0x10000u, 0xFF); status_reg &= (uint8_t)~SR_WEL; }
        break;
    case 0x02:
        if ((status_reg & SR_WEL) && n > 4 && !(status_reg & 0x1C)) { flash_program(address(out), out + 4, n - 4 > 256 ? 256 : n - 4); status_reg &= (uint8_t)~SR_WEL; }
        break;
    case 0x03:
        if (in && n > 4) flash_read(address(out), in + 4, n - 4);
        break;
    case 0x0B:
        if (in && n > 5) flash_read(address(out), in + 5, n - 5);
        break;
    default: /* AB release from deep power-down and anything else: nothing to answer */
        break;
    }
}

static int valid(uint32_t handle) { return handle >= 1 && handle <= CHANNELS && open_channels > 0; }

void Init_libMPSSE(void) { status_reg = 0; }
void Cleanup_libMPSSE(void)
{
    if (flash) { fclose(flash); flash = NULL; }
    open_channels = 0;
}

FT_STATUS SPI_GetNumChannels(uint32_t *numChannels) { *numChannels = CHANNELS; return FT_OK; }

FT_STATUS SPI_GetChannelInfo(uint32_t index, FT_DEVICE_LIST_INFO_NODE *info)
{
    if (index >= CHANNELS) return FT_DEVICE_NOT_FOUND;
    memset(info, 0, sizeof *info);
    info->Type = 6; /* FT2232H */
    info->ID = 0x04036010;
    info->LocId = 0x11 + index;
    strcpy(info->SerialNumber, "STANDIN0A");
    strcpy(info->Description, "Tester PHY flash stand-in A");
    return FT_OK;
}

FT_STATUS SPI_OpenChannel(uint32_t index, uint32_t *handle)
{
    if (index >= CHANNELS) return FT_DEVICE_NOT_FOUND;
    if (!flash_open()) return FT_IO_ERROR;
    open_channels++;
    *handle = index + 1;
    return FT_OK;
}

FT_STATUS SPI_CloseChannel(uint32_t handle)
{
    if (!valid(handle)) return FT_INVALID_HANDLE;
    open_channels--;
    return FT_OK;
}

FT_STATUS SPI_InitChannel(uint32_t handle, ChannelConfig *config)
{
    if (!valid(handle)) return FT_INVALID_HANDLE;
    return config && config->ClockRate > 0 ? FT_OK : FT_INVALID_PARAMETER;
}

FT_STATUS SPI_Write(uint32_t handle, uint8_t *buffer, uint32_t size, uint32_t *transferred, uint32_t options)
{
    if (!valid(handle)) return FT_INVALID_HANDLE;
    transaction(buffer, NULL, size);
    *transferred = size;
    return FT_OK;
}

FT_STATUS SPI_Read(uint32_t handle, uint8_t *buffer, uint32_t size, uint32_t *transferred, uint32_t options)
{
    if (!valid(handle)) return FT_INVALID_HANDLE;
    memset(buffer, 0xFF, size); /* nothing sent: MISO idles high */
    *transferred = size;
    return FT_OK;
}

FT_STATUS SPI_ReadWrite(uint32_t handle, uint8_t *inBuffer, uint8_t *outBuffer, uint32_t size, uint32_t *transferred, uint32_t options)
{
    if (!valid(handle)) return FT_INVALID_HANDLE;
    transaction(outBuffer, inBuffer, size);
    *transferred = size;
    return FT_OK;
}

/* MISO level without clocking: the flash does not drive it between transactions, the pull-up holds it high. */
FT_STATUS SPI_IsBusy(uint32_t handle, int32_t *state)
{
    if (!valid(handle)) return FT_INVALID_HANDLE;
    *state = 1;
    return FT_OK;
}

FT_STATUS SPI_ChangeCS(uint32_t handle, uint32_t configOptions) { return valid(handle) ? FT_OK : FT_INVALID_HANDLE; }

FT_STATUS FT_WriteGPIO(uint32_t handle, uint8_t dir, uint8_t value) { return valid(handle) ? FT_OK : FT_INVALID_HANDLE; }

FT_STATUS FT_ReadGPIO(uint32_t handle, uint8_t *value)
{
    if (!valid(handle)) return FT_INVALID_HANDLE;
    *value = 0xFF;
    return FT_OK;
}
