/*
 * Stand-in for the SeaMAC device, its Windows driver and the kernel32.dll calls that ZentaZo
 * makes, for machines without them. It is not the real driver: a device is a folder, and the
 * driver's state is files in it.
 *
 * Devices are folders under $SEAMAC_DEVICES: SeaMAC1 holding a text file "subtype" with the hex
 * subtype (e.g. 5104) is the device \\.\SeaMAC1. Its files:
 *   config  the communication configuration (DeviceIoControl get and set)
 *   flash   the configuration saved to flash (read when there is no config; with neither, a new
 *           device reads as its factory configuration)
 *   dcb     the device control block (GetCommState, SetCommState)
 *   line    a looped line: WriteFile appends to it, ReadFile takes from its front
 * A failed call sets the last error through errno, which Mono reads for SetLastError imports.
 */
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

/* SeaMacDevice's control codes */
#define IOCTL_GET_CONFIGURATION 0x222000
#define IOCTL_SET_CONFIGURATION 0x222004
#define IOCTL_SAVE_CONFIGURATION 0x222008
#define IOCTL_GET_HARDWARE_CONFIGURATION 0x22200C

#define ERROR_INVALID_FUNCTION 1
#define ERROR_FILE_NOT_FOUND 2
#define INVALID_HANDLE_VALUE ((intptr_t)-1)

/* FileApi.Dcb as marshalled, the Win32 DCB: three 32-bit words, three 16-bit words, three bytes,
 * five one-byte chars, a 16-bit word */
#define DCB_SIZE 28

/* SeaMacDevice.ComConfigV4 as marshalled, 140 bytes: enums, Booleans and 32-bit integers take
 * 4 bytes each, and a byte is padded to the next 4-byte field, as C lays it out too. */
struct com_config_v4
{
    uint32_t configVersion, electrical, framing;
    int32_t preTxDelayTime, postTxDelayTime;
    uint8_t characterSize, stopBits, parity;
    uint32_t loopback, echo, mergeFrames, rsetSource, tsetSource, tsetFromHere, bitRate, oscillator,
        brgSourceFromRset, crcPolynomial, crcPresetOnes, idleMode, clockEncoding, sdlcAddressMode;
    uint8_t sdlcAddress;
    uint32_t dpllBaseFromRset, sdlcAutoRetransmit;
    uint8_t syncCharacterSize;
    uint32_t sdlcFlagsShareZero;
    uint8_t preambleLength;
    uint32_t preamblePattern, syncCharacter, dirCon, characterSyncControl, characterSyncMaxLength,
        rxTrigger, txTrigger, tset485Ctrl, configuration9038;
};

/* What a new device's flash holds: the configuration that SeaMacDevice.RestoreFactoryDefaults
 * saves (version 4, RS232, Async, 9600 bit/s from 14745600 Hz, 8 bits, no parity, one stop bit,
 * Rx External16x, Tx Internal, CRC CCITT, MarkIdle, sync character 7E, SDLC address FF, NoCheck);
 * the rest is zero. */
static const struct com_config_v4 factory_configuration =
{
    .configVersion = 4, .electrical = 1, .framing = 1, .characterSize = 8, .rsetSource = 2,
    .tsetSource = 3, .bitRate = 9600, .oscillator = 14745600, .crcPolynomial = 2, .idleMode = 2,
    .sdlcAddressMode = 1, .sdlcAddress = 0xFF, .syncCharacter = 0x7E
};

/* Reads up to size bytes of the device's file into buffer and zeroes the rest; -1 if absent. */
static ssize_t read_file(int device, const char *name, void *buffer, size_t size)
{
    memset(buffer, 0, size);
    int file = openat(device, name, O_RDONLY);
    if (file < 0)
    {
        return -1;
    }
    ssize_t count = read(file, buffer, size);
    close(file);
    return count;
}

/* Replaces the device's file with size bytes of buffer; 0 on failure. */
static int write_file(int device, const char *name, const void *buffer, size_t size)
{
    int file = openat(device, name, O_WRONLY | O_CREAT | O_TRUNC, 0644);
    if (file < 0)
    {
        return 0;
    }
    ssize_t count = write(file, buffer, size);
    close(file);
    return count == (ssize_t)size;
}

intptr_t CreateFile(const char *fileName, uint32_t desiredAccess, uint32_t shareMode, void *security,
    uint32_t creationDisposition, uint32_t flagsAndAttributes, void *templateFile)
{
    const char *root = getenv("SEAMAC_DEVICES");
    const char *port = strrchr(fileName, '\\');
    char path[4096];
    port = port == NULL ? fileName : port + 1;
    if (root == NULL || snprintf(path, sizeof path, "%s/%s", root, port) >= (int)sizeof path)
    {
        errno = ERROR_FILE_NOT_FOUND;
        return INVALID_HANDLE_VALUE;
    }
    int device = open(path, O_RDONLY | O_DIRECTORY);
    if (device < 0 || faccessat(device, "subtype", R_OK, 0) != 0)
    {
        if (device >= 0)
        {
            close(device);
        }
        errno = ERROR_FILE_NOT_FOUND;
        return INVALID_HANDLE_VALUE;
    }
    return device;
}

int CloseHandle(intptr_t device)
{
    return close((int)device) == 0;
}

int GetCommState(intptr_t device, void *dcb)
{
    read_file((int)device, "dcb", dcb, DCB_SIZE);
    return 1;
}

int SetCommState(intptr_t device, const void *dcb)
{
    return write_file((int)device, "dcb", dcb, DCB_SIZE);
}

int DeviceIoControl(intptr_t device, uint32_t controlCode, const void *inBuffer, int32_t inBufferSize,
    void *outBuffer, int32_t outBufferSize, int32_t *bytesReturned, void *overlapped)
{
    char text[32];
    unsigned long subtype;
    *bytesReturned = 0;
    switch (controlCode)
    {
    case IOCTL_GET_CONFIGURATION:
        if (read_file((int)device, "config", outBuffer, outBufferSize) < 0 &&
            read_file((int)device, "flash", outBuffer, outBufferSize) < 0)
        {
            memcpy(outBuffer, &factory_configuration,
                outBufferSize < (int32_t)sizeof factory_configuration ? outBufferSize : sizeof factory_configuration);
        }
        *bytesReturned = outBufferSize;
        return 1;
    case IOCTL_SET_CONFIGURATION:
        return write_file((int)device, "config", inBuffer, inBufferSize);
    case IOCTL_SAVE_CONFIGURATION:
        return write_file((int)device, "config", inBuffer, inBufferSize) &&
            write_file((int)device, "flash", inBuffer, inBufferSize);
    case IOCTL_GET_HARDWARE_CONFIGURATION:
        if (outBufferSize < 4 || read_file((int)device, "subtype", text, sizeof text - 1) < 0)
        {
            return 0;
        }
        subtype = strtoul(text, NULL, 16);
        memset(outBuffer, 0, outBufferSize);
        for (int i = 0; i < 4; ++i)
        {
            ((unsigned char *)outBuffer)[i] = (unsigned char)(subtype >> (8 * i));
        }
        *bytesReturned = outBufferSize;
        return 1;
    default:
        errno = ERROR_INVALID_FUNCTION;
        return 0;
    }
}

int WriteFile(intptr_t device, const void *buffer, uint32_t count, uint32_t *written, void *overlapped)
{
    *written = 0;
    int line = openat((int)device, "line", O_WRONLY | O_CREAT | O_APPEND, 0644);
    if (line < 0)
    {
        return 0;
    }
    ssize_t result = write(line, buffer, count);
    close(line);
    if (result < 0)
    {
        return 0;
    }
    *written = (uint32_t)result;
    return 1;
}

int ReadFile(intptr_t device, void *buffer, uint32_t count, uint32_t *read, void *overlapped)
{
    *read = 0;
    int line = openat((int)device, "line", O_RDWR | O_CREAT, 0644);
    if (line < 0)
    {
        return 0;
    }
    off_t length = lseek(line, 0, SEEK_END);
    char *content = malloc(length > 0 ? length : 1);
    ssize_t got = content == NULL ? -1 : pread(line, content, length, 0);
    if (got < 0)
    {
        free(content);
        close(line);
        return 0;
    }
    size_t taken = (size_t)got < count ? (size_t)got : count;
    memcpy(buffer, content, taken);
    /* What was taken leaves the line; the rest moves to its front. */
    int ok = pwrite(line, content + taken, got - taken, 0) == (ssize_t)(got - taken) &&
        ftruncate(line, got - taken) == 0;
    free(content);
    close(line);
    *read = (uint32_t)taken;
    return ok;
}
