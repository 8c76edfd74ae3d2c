/*
 * Stand-in for the three kernel32.dll calls 008 AbcpNative loads its library with: LoadLibrary, GetProcAddress and
 * FreeLibrary, done with dlopen/dlsym/dlclose. ComBusinessLayer.dll.config maps only these three entries of
 * kernel32.dll to this library, so other kernel32 calls of the assembly are left as they are.
 */
#include <dlfcn.h>
#include <stdio.h>

void *abcp_LoadLibrary(const char *file)
{
    void *h = dlopen(file, RTLD_NOW | RTLD_GLOBAL);
    if (h == NULL) fprintf(stderr, "LoadLibrary(%s): %s\n", file, dlerror());
    return h;
}

void *abcp_GetProcAddress(void *module, const char *name)
{
    return module == NULL ? NULL : dlsym(module, name);
}

int abcp_FreeLibrary(void *module)
{
    return module != NULL && dlclose(module) == 0;
}
