// Sample action script. Its format belongs to the native core library UCORE32.DLL, which carries it out.
