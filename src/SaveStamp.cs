namespace Recompiled;
