/*
 * Cutscene and stage helpers that work on a register-state object c and memory m, keeping callee
 * registers in a stack frame carved from c.SP and reloading them on the way out. func_801A8620
 * runs a small per-entity step machine: it prints debug values, and once the entity is near a
 * tracked position it adjusts one counter and limit pair in a shared global block.
 * SetCutsceneScript_st0 stores a script pointer and resets state through CutsceneUnk1_st0. It then
 * asks a function pointer for a block of entries from a 52-byte-stride table, links through them
 * and keeps the first six in a slot array. CutsceneUnk4_st0 later clears a row with
 * CutsceneUnk3_st0 and reconfigures the slot picked by a global index. DrawCutsceneActorName_st0
 * counts a string's glyphs, requests a block the same way and fills its nodes from the string's
 * bytes. Each cutscene entry point goes through PreHook.Run, which can skip the _Impl body.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled;
public static partial class SoTN_st0 {
    /// <summary>
    /// Handles the entity whose pointer arrives in A0. Every call prints S1 and two global counters
    /// with FntPrint, then acts on the entity's step halfword.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_801A8620(CpuContext c, IMemory m)
{
// The cast throws InvalidCastException if m is any other IMemory type, so every method here needs
// the concrete PSMemory.
var a = (PSMemory)m; // Get memory access
// Uses a 32-byte frame with S0 at +16, S1 at +20 and RA at +24, and the L_80112034 exit reloads
// them.
c.SP = c.SP - 32;
a.WriteU32( c.SP + 16, c.S0);
c.S0 = c.A0;
a.WriteU32( c.SP + 24, c.RA);
a.WriteU32( c.SP + 20, c.S1);
// S1 is the signed halfword at entity+48. It is printed first and later bounds-checked and used as
// the jump-table index.
c.S1 = (uint)(short)a.ReadU16(c.S0 + 48);
c.A0 = 2149187584;
c.A0 = c.A0 + 31108;
c.A1 = c.S1;
// Each FntPrint call gets a format address in A0 and one value in A1: S1, then the words at
// offsets 12464 and 12472 of the global block that the cases below change.
c.RA = 2149221960;
SoTN_main.FntPrint(c, m);
c.A1 = 2147942400;
c.A1 = a.ReadU32(c.A1 + 12464);
c.A0 = 2149187584;
c.A0 = c.A0 + 31120;
c.RA = 2149221984;
SoTN_main.FntPrint(c, m);
c.A1 = 2147942400;
c.A1 = a.ReadU32(c.A1 + 12472);
c.A0 = 2149187584;
c.A0 = c.A0 + 31132;
c.RA = 2149222008;
SoTN_main.FntPrint(c, m);
// The halfword at entity+44 is the step: 0 runs the init block below, 1 jumps to the check at
// L_80112018, and any other value goes straight to the epilogue.
c.V1 =  a.ReadU16(c.S0 + 44);
// switch
if (c.V1 == 0) { c.V0 = 1; } else { c.V0 = 1; if (c.V1 != c.V0) goto L_80112034; goto L_80112018; }
// Step 0 passes a fixed descriptor address to InitializeEntity_st0 while S0 still holds the
// entity, then sets offsets 84, 86 and 36 to 2, 1 and 176.
c.A0 = 2149056512;
c.A0 = c.A0 + 1468;
c.RA = 2149222056;
InitializeEntity_st0(c, m);
c.V0 = 2;
a.WriteU16( c.S0 + 84, (ushort)(c.V0 & 0xFFFF));
c.V0 = 1;
a.WriteU16( c.S0 + 86, (ushort)(c.V0 & 0xFFFF));
c.V0 = 176;
a.WriteU16( c.S0 + 36, (ushort)(c.V0 & 0xFFFF));
goto L_80112034;
L_80112018:
c.V0 =  a.ReadU16(c.S0 + 6);
c.V1 = 2147942400;
c.V1 =  a.ReadU16(c.V1 + 13278);
c.V0 = (uint)((int)c.V0 - (int)c.V1);
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
if ((int)c.V0 < 0) { c.V0 = 0 - (uint)c.V0; }
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
if (c.V0 == 0) { c.V0 = c.S1 < 15 ? 1u : 0u;
goto L_80112034; }
// This compare is unsigned, so a negative S1 (a huge uint after sign extension) fails just like 15
// and above, and only 0 to 14 reach the table.
c.V0 = c.S1 < 15 ? 1u : 0u;
if (c.V0 == 0) { c.V0 = c.S1 << 2;
goto L_80112034; }
// S1 times 4 selects a word in a table at offset 31148 of the format-string block, so S1 = 3 reads
// offset 31160.
c.V0 = c.S1 << 2;
c.At = 2149187584;
c.At = c.At + c.V0;
c.V0 = a.ReadU32(c.At + 31148);
// switch
{ var jt_80112038_r2 = c.V0;
if (jt_80112038_r2 == 2149222176) goto L_801121E0;
if (jt_80112038_r2 == 2149222216) goto L_80112220;
if (jt_80112038_r2 == 2149222276) goto L_80112284;
if (jt_80112038_r2 == 2149222336) goto L_801122E4;
if (jt_80112038_r2 == 2149222376) goto L_80112328;
if (jt_80112038_r2 == 2149222416) goto L_8011236C;
if (jt_80112038_r2 == 2149222456) goto L_801123B8;
if (jt_80112038_r2 == 2149222496) goto L_801123F8;
if (jt_80112038_r2 == 2149222536) goto L_80112438;
if (jt_80112038_r2 == 2149222596) goto L_8011245C;
if (jt_80112038_r2 == 2149222636) goto L_8011247C;
if (jt_80112038_r2 == 2149222696) goto L_801124BC;
}

Dispatcher.Call(c, m, c.V0);
return;
L_80112034:
c.RA =  a.ReadU32(c.SP + 24);
c.S1 =  a.ReadU32(c.SP + 20);
c.S0 =  a.ReadU32(c.SP + 16);
c.SP = c.SP + 32;
return;
L_801121E0:
c.V0 = 2148073472;
c.V0 =  a.ReadU32(c.V0 + 29680);
c.V0 = (uint)((int)c.V0 < 641 ? 1 : 0);
// Example: 700 fails 700 < 641, so 640 is stored at 12488 and the counter at 12472 is decremented
// at L_801124E8, while 600 just ends the call.
if (c.V0 != 0) { c.V1 = 640;
goto L_80112034; }
c.V1 = 640;
c.V0 = 2147942400;
c.V0 =  a.ReadU32(c.V0 + 12472);
 goto L_801124E8;
L_80112220:
c.V0 = 2148073472;
c.V0 =  a.ReadU32(c.V0 + 29680);
c.V0 = (uint)((int)c.V0 < 384 ? 1 : 0);
if (c.V0 == 0) { c.V1 = 384;
goto L_80112034; }
c.V1 = 384;
c.V0 = 2147942400;
c.V0 =  a.ReadU32(c.V0 + 12464);
c.At = 2147942400;
a.WriteU32( c.At + 12480, c.V1);
c.V0 = c.V0 + 1;
c.At = 2147942400;
a.WriteU32( c.At + 12464, c.V0);
goto L_801124FC;
L_80112284:
c.V0 = 2148073472;
c.V0 =  a.ReadU32(c.V0 + 29680);
c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
if (c.V0 == 0) { c.V1 = 256;
goto L_80112034; }
c.V1 = 256;
c.V0 = 2147942400;
c.V0 =  a.ReadU32(c.V0 + 12464);
c.At = 2147942400;
a.WriteU32( c.At + 12480, c.V1);
c.V0 = c.V0 + 1;
c.At = 2147942400;
a.WriteU32( c.At + 12464, c.V0);
goto L_801124FC;
L_801122E4:
c.V0 = 2148073472;
c.V0 =  a.ReadU32(c.V0 + 29680);
c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
if (c.V0 == 0) { c.V0 = 128;
goto L_80112034; }
c.V0 = 128;
c.At = 2147942400;
a.WriteU32( c.At + 12480, c.V0);
goto L_801124FC;
L_80112328:
c.V0 = 2148073472;
c.V0 =  a.ReadU32(c.V0 + 29680);
c.V0 = (uint)((int)c.V0 < 1153 ? 1 : 0);
if (c.V0 != 0) { c.V0 = 1152;
goto L_80112034; }
c.V0 = 1152;
c.At = 2147942400;
a.WriteU32( c.At + 12488, c.V0);
goto L_801124FC;
L_8011236C:
c.V0 = 2148073472;
c.V0 =  a.ReadU32(c.V0 + 29680);
c.V0 = (uint)((int)c.V0 < 1153 ? 1 : 0);
if (c.V0 != 0) { c.V0 = 1152;
goto L_80112034; }
c.V0 = 1152;
c.At = 2147942400;
a.WriteU32( c.At + 12488, c.V0);
goto L_801124FC;
L_801123B8:
c.V0 = 2148073472;
c.V0 =  a.ReadU32(c.V0 + 29680);
c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
if (c.V0 == 0) { c.V0 = 128;
goto L_80112034; }
c.V0 = 128;
c.At = 2147942400;
a.WriteU32( c.At + 12480, c.V0);
goto L_801124FC;
L_801123F8:
c.V0 = 2148073472;
c.V0 =  a.ReadU32(c.V0 + 29680);
c.V0 = (uint)((int)c.V0 < 641 ? 1 : 0);
if (c.V0 != 0) { c.V0 = 640;
goto L_80112034; }
c.V0 = 640;
c.At = 2147942400;
a.WriteU32( c.At + 12488, c.V0);
goto L_801124FC;
L_80112438:
c.V0 = 2148073472;
c.V0 =  a.ReadU32(c.V0 + 29680);
c.V0 = (uint)((int)c.V0 < 384 ? 1 : 0);
if (c.V0 == 0) { c.V1 = 384;
goto L_80112034; }
c.V1 = 384;
c.V0 = 2147942400;
c.V0 =  a.ReadU32(c.V0 + 12464);
c.At = 2147942400;
a.WriteU32( c.At + 12480, c.V1);
c.V0 = c.V0 + 1;
c.At = 2147942400;
a.WriteU32( c.At + 12464, c.V0);
goto L_801124FC;
L_8011245C:
c.V0 = 2148073472;
c.V0 =  a.ReadU32(c.V0 + 29680);
c.V0 = (uint)((int)c.V0 < 641 ? 1 : 0);
if (c.V0 != 0) { c.V1 = 640;
goto L_80112034; }
c.V1 = 640;
c.V0 = 2147942400;
c.V0 =  a.ReadU32(c.V0 + 12472);
 goto L_801124E8;
L_8011247C:
c.V0 = 2148073472;
c.V0 =  a.ReadU32(c.V0 + 29680);
c.V0 = (uint)((int)c.V0 < 384 ? 1 : 0);
if (c.V0 == 0) { c.V1 = 384;
goto L_80112034; }
c.V1 = 384;
c.V0 = 2147942400;
c.V0 =  a.ReadU32(c.V0 + 12464);
c.At = 2147942400;
a.WriteU32( c.At + 12480, c.V1);
c.V0 = c.V0 + 1;
c.At = 2147942400;
a.WriteU32( c.At + 12464, c.V0);
goto L_801124FC;
L_801124BC:
c.V0 = 2148073472;
c.V0 =  a.ReadU32(c.V0 + 29680);
c.V0 = (uint)((int)c.V0 < 769 ? 1 : 0);
if (c.V0 != 0) { c.V1 = 768;
goto L_80112034; }
c.V1 = 768;
c.V0 = 2147942400;
c.V0 =  a.ReadU32(c.V0 + 12472);
L_801124E8:
c.At = 2147942400;
a.WriteU32( c.At + 12488, c.V1);
c.V0 = c.V0 - 1;
c.At = 2147942400;
a.WriteU32( c.At + 12472, c.V0);
L_801124FC:
c.V0 =  a.ReadU16(c.S0 + 44);
c.V0 = c.V0 + 1;
a.WriteU16( c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
goto L_80112034;
}


    /// <summary>
    /// PreHook.Run is called first with the same c and m, and a false result skips the _Impl body.
    /// The same gate fronts each cutscene method below.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_st0(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_st0.CutsceneUnk1_st0, c, m)) return;
        CutsceneUnk1_st0_Impl(c , m);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_st0_Impl(CpuContext c, IMemory m)
    {
        // Resets global state: halfwords 9432 and 9430 become 2, while 9434 (the slot index
        // CutsceneUnk4_st0 reads) and 9438 become 0. Byte 9442 becomes 0 and byte 9443 becomes 8.
        var a = (PSMemory)m; // Get memory access
        c.V0 = 2;
        c.At = 2149318656;
        a.WriteU16( c.At + 9432, (ushort)(c.V0 & 0xFFFF));
        c.At = 2149318656;
        a.WriteU16( c.At + 9430, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 2149318656;
        c.V0 =  a.ReadU16(c.V0 + 9428);
        c.V1 = 8;
        c.At = 2149318656;
        a.WriteU16( c.At + 9434, (ushort)(0 & 0xFFFF));
        c.At = 2149318656;
        a.WriteU16( c.At + 9438, (ushort)(0 & 0xFFFF));
        c.At = 2149318656;
        a.WriteU8( c.At + 9442,(byte)(0 & 0xFF));
        c.At = 2149318656;
        a.WriteU8( c.At + 9443,(byte)(c.V1 & 0xFF));
        // Halfword 9426 becomes halfword 9428 plus 20, kept to 16 bits: 100 gives 120, and 65530
        // wraps to 14.
        c.V0 = (uint)((int)c.V0 + 20);
        c.At = 2149318656;
        a.WriteU16( c.At + 9426, (ushort)(c.V0 & 0xFFFF));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetCutsceneScript_st0(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_st0.SetCutsceneScript_st0, c, m)) return;
        SetCutsceneScript_st0_Impl(c , m);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetCutsceneScript_st0_Impl(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        // Takes the script pointer in A0. It returns V0 = 1 after full setup, or V0 = 0 when the
        // request below yields -1.
        c.SP = c.SP - 32;
        a.WriteU32( c.SP + 20, c.S1);
        c.S1 = c.A0;
        c.A0 = 6;
        // Calls the function pointer stored at this global with A0 = 6 and A1 = 8, the same call
        // DrawCutsceneActorName_st0 makes with its glyph count. The result, sign-extended from 16
        // bits, is a table index or -1.
        c.V0 = 2147745792;
        c.V0 =  a.ReadU32(c.V0 - 14408);
        c.A1 = 8;
        a.WriteU32( c.SP + 24, c.RA);
        a.WriteU32( c.SP + 16, c.S0);
        c.RA = 2149222912;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = 2149318656;
        c.S0 = c.S0 + 9476;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 4294967295;
        // On -1 the word at 9476 ends up 0 and nothing else is written. Otherwise the index stays
        // there for the address math below.
        if (c.V0 != c.V1) { a.WriteU32( c.S0, c.V0);
        }
        else { a.WriteU32( c.S0, c.V0);
        a.WriteU32( c.S0, 0);
        c.V0 = 0;
        goto L_8011134C; }
        // Stores the script pointer, clears halfword 9480 and puts -1 (still in V1) into words
        // 9472 and 9468 before CutsceneUnk1_st0 resets the rest.
        c.At = 2149318656;
        a.WriteU32( c.At + 9420, c.S1);
        c.At = 2149318656;
        a.WriteU16( c.At + 9480, (ushort)(0 & 0xFFFF));
        c.At = 2149318656;
        a.WriteU32( c.At + 9472, c.V1);
        c.At = 2149318656;
        a.WriteU32( c.At + 9468, c.V1);
        c.RA = 2149222992;
        CutsceneUnk1_st0(c , m);
        // The entry address is table base + index * 52, built as ((i*2 + i) << 2) + i, all << 2.
        // For i = 2 that gives 6, 24, 26, then 104 bytes.
        c.V1 =  a.ReadU32(c.S0);
        c.V0 = c.V1 << 1;
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        c.V0 = c.V0 << 2;
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        c.At = 2149318656;
        // Walks the list through each node's first word, reading each next link before the node is
        // written. Nodes 0 to 5 go into the six word slots 9444 to 9464, and each node visited
        // gets 8 in halfword +50.
        a.WriteU32( c.At + 9444, c.V0);
        c.V1 =  a.ReadU32(c.V0);
        c.A2 = 8;
        a.WriteU16( c.V0 + 50, (ushort)(c.A2 & 0xFFFF));
        c.At = 2149318656;
        a.WriteU32( c.At + 9448, c.V1);
        c.V0 =  a.ReadU32(c.V1);
        a.WriteU16( c.V1 + 50, (ushort)(c.A2 & 0xFFFF));
        c.At = 2149318656;
        a.WriteU32( c.At + 9452, c.V0);
        c.V1 =  a.ReadU32(c.V0);
        a.WriteU16( c.V0 + 50, (ushort)(c.A2 & 0xFFFF));
        c.At = 2149318656;
        a.WriteU32( c.At + 9456, c.V1);
        c.A0 =  a.ReadU32(c.V1);
        a.WriteU16( c.V1 + 50, (ushort)(c.A2 & 0xFFFF));
        c.At = 2149318656;
        a.WriteU32( c.At + 9460, c.A0);
        c.A1 =  a.ReadU32(c.A0);
        c.V0 = 1;
        a.WriteU16( c.A0 + 50, (ushort)(c.A2 & 0xFFFF));
        c.At = 2149318656;
        a.WriteU32( c.At + 9464, c.A1);
        // Node 5 also gets byte +7 = 4. Node 6 gets byte +7 = 3, bytes +4/+16/+28/+40 set to 255
        // and the two bytes after each set to 0, halfwords +8/+32 set to 4, +20/+44 set to 248 and
        // +38 set to 509.
        c.V1 =  a.ReadU32(c.A1);
        c.A0 = 4;
        a.WriteU8( c.A1 + 7,(byte)(c.A0 & 0xFF));
        c.A0 = 3;
        a.WriteU16( c.A1 + 50, (ushort)(c.A2 & 0xFFFF));
        c.A1 = 255;
        a.WriteU8( c.V1 + 7,(byte)(c.A0 & 0xFF));
        c.A0 = 4;
        a.WriteU8( c.V1 + 40,(byte)(c.A1 & 0xFF));
        a.WriteU8( c.V1 + 28,(byte)(c.A1 & 0xFF));
        a.WriteU8( c.V1 + 16,(byte)(c.A1 & 0xFF));
        a.WriteU8( c.V1 + 4,(byte)(c.A1 & 0xFF));
        a.WriteU8( c.V1 + 41,(byte)(0 & 0xFF));
        a.WriteU8( c.V1 + 29,(byte)(0 & 0xFF));
        a.WriteU8( c.V1 + 17,(byte)(0 & 0xFF));
        a.WriteU8( c.V1 + 5,(byte)(0 & 0xFF));
        a.WriteU8( c.V1 + 42,(byte)(0 & 0xFF));
        a.WriteU8( c.V1 + 30,(byte)(0 & 0xFF));
        a.WriteU8( c.V1 + 18,(byte)(0 & 0xFF));
        a.WriteU8( c.V1 + 6,(byte)(0 & 0xFF));
        a.WriteU16( c.V1 + 32, (ushort)(c.A0 & 0xFFFF));
        a.WriteU16( c.V1 + 8, (ushort)(c.A0 & 0xFFFF));
        c.A0 = 248;
        a.WriteU16( c.V1 + 44, (ushort)(c.A0 & 0xFFFF));
        a.WriteU16( c.V1 + 20, (ushort)(c.A0 & 0xFFFF));
        c.A0 = 509;
        a.WriteU16( c.V1 + 38, (ushort)(c.A0 & 0xFFFF));
        a.WriteU16( c.V1 + 50, (ushort)(c.A2 & 0xFFFF));
        // Node 7 gets byte +7 = 1, halfwords +8 = 3 and +10 = 47, byte +13 = 74, bytes +4 to +6 =
        // 255 (A1 still holds 255) and +38 = 508. No next link is tested for zero, so the chain
        // needs at least eight nodes.
        c.V1 =  a.ReadU32(c.V1);
        c.A0 = 1;
        a.WriteU8( c.V1 + 7,(byte)(c.A0 & 0xFF));
        c.A0 = 3;
        a.WriteU16( c.V1 + 8, (ushort)(c.A0 & 0xFFFF));
        c.A0 = 47;
        a.WriteU16( c.V1 + 10, (ushort)(c.A0 & 0xFFFF));
        c.A0 = 74;
        a.WriteU8( c.V1 + 13,(byte)(c.A0 & 0xFF));
        c.A0 = 508;
        a.WriteU8( c.V1 + 6,(byte)(c.A1 & 0xFF));
        a.WriteU8( c.V1 + 5,(byte)(c.A1 & 0xFF));
        a.WriteU8( c.V1 + 4,(byte)(c.A1 & 0xFF));
        a.WriteU16( c.V1 + 38, (ushort)(c.A0 & 0xFFFF));
        a.WriteU16( c.V1 + 50, (ushort)(c.A2 & 0xFFFF));
        L_8011134C:
        c.RA =  a.ReadU32(c.SP + 24);
        c.S1 =  a.ReadU32(c.SP + 20);
        c.S0 =  a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CutsceneUnk3_st0(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_st0.CutsceneUnk3_st0, c, m)) return;
        CutsceneUnk3_st0_Impl(c , m);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CutsceneUnk3_st0_Impl(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        // Takes A0 as a signed 16-bit index n and builds four halfwords at SP+16: 0, 12n + 384, 64
        // and 12. It passes them by pointer to ClearImage with A1 to A3 all 0, so n = 2 puts 408
        // in the second field.
        c.SP = c.SP - 32;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = c.A0 << 1;
        c.V0 = (uint)((int)c.V0 + (int)c.A0);
        c.V0 = c.V0 << 2;
        c.V0 = (uint)((int)c.V0 + 384);
        a.WriteU16( c.SP + 18, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 64;
        a.WriteU16( c.SP + 20, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 12;
        c.A0 = c.SP + 16;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        a.WriteU32( c.SP + 24, c.RA);
        a.WriteU16( c.SP + 16, (ushort)(0 & 0xFFFF));
        a.WriteU16( c.SP + 22, (ushort)(c.V0 & 0xFFFF));
        c.RA = 2149223400;
        SoTN_main.ClearImage(c, m);
        c.RA =  a.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CutsceneUnk4_st0(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_st0.CutsceneUnk4_st0, c, m)) return;
        CutsceneUnk4_st0_Impl(c , m);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CutsceneUnk4_st0_Impl(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        // Reads the signed halfword at 9434 as slot index i, clears that row with
        // CutsceneUnk3_st0, then loads slot word 9444 + 4i saved by SetCutsceneScript_st0. S0 + 4i
        // + 10 lands there because S0 is 9434.
        c.SP = c.SP - 24;
        a.WriteU32( c.SP + 16, c.S0);
        c.S0 = 2149318656;
        c.S0 = c.S0 + 9434;
        a.WriteU32( c.SP + 20, c.RA);
        c.A0 = (uint)(short)a.ReadU16(c.S0);
        c.RA = 2149223448;
        CutsceneUnk3_st0(c , m);
        c.V0 = (uint)(short)a.ReadU16(c.S0);
        c.V0 = c.V0 << 2;
        c.V0 = (uint)((int)c.S0 + (int)c.V0);
        c.V1 =  a.ReadU32(c.V0 + 10);
        // The slot node gets fixed values at +26, +24, +25, +38 and +12 and has +50 cleared. +14
        // takes halfword 9440, +10 takes halfword 9426 and +8 takes halfword 9424 plus 4.
        c.V0 = 16;
        a.WriteU16( c.V1 + 26, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 2149318656;
        c.V0 =  a.ReadU16(c.V0 + 9440);
        a.WriteU16( c.V1 + 14, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 2149318656;
        c.V0 =  a.ReadU16(c.V0 + 9426);
        a.WriteU8( c.V1 + 12,(byte)(0 & 0xFF));
        a.WriteU16( c.V1 + 10, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 2149318656;
        c.V0 =  a.ReadU16(c.V0 + 9424);
        c.V0 = c.V0 + 4;
        a.WriteU16( c.V1 + 8, (ushort)(c.V0 & 0xFFFF));
        c.A0 = (uint)(short)a.ReadU16(c.S0);
        c.V0 = 192;
        a.WriteU8( c.V1 + 24,(byte)(c.V0 & 0xFF));
        c.V0 = 12;
        a.WriteU8( c.V1 + 25,(byte)(c.V0 & 0xFF));
        c.V0 = 511;
        a.WriteU16( c.V1 + 38, (ushort)(c.V0 & 0xFFFF));
        a.WriteU16( c.V1 + 50, (ushort)(0 & 0xFFFF));
        // Byte +13 is the low 8 bits of 12i - 128, which match the low 8 bits of the cleared row
        // 12i + 384 because the two differ by 512. i = 0 gives 128, and i = 1 gives 140.
        c.V0 = c.A0 << 1;
        c.V0 = (uint)((int)c.V0 + (int)c.A0);
        c.V0 = c.V0 << 2;
        c.V0 = (uint)((int)c.V0 - 128);
        a.WriteU8( c.V1 + 13,(byte)(c.V0 & 0xFF));
        c.RA =  a.ReadU32(c.SP + 20);
        c.S0 =  a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DrawCutsceneActorName_st0(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_st0.DrawCutsceneActorName_st0, c, m)) return;
        DrawCutsceneActorName_st0_Impl(c , m);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DrawCutsceneActorName_st0_Impl(CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        // A0 selects a string through a word table at offset 2088, with the index masked to 16
        // bits and scaled by 4. S1 keeps A1, the entity that is destroyed if no nodes come back.
        c.SP = c.SP - 32;
        a.WriteU32( c.SP + 20, c.S1);
        c.S1 = c.A1;
        a.WriteU32( c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = (uint)(c.S0 & 0xFFFF);
        c.V0 = c.V0 << 2;
        c.A1 = 0;
        a.WriteU32( c.SP + 24, c.RA);
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.A2 =  a.ReadU32(c.At + 2088);
        c.V0 = 255;
        // Counts glyphs: a 255 byte joins the next byte into one glyph, 255 followed by 0 ends the
        // string, and plain 0 bytes are not counted. For example, bytes 0x41, 0x00, 0x42, 0xFF,
        // 0x07, 0xFF, 0x00 count 3.
        while (true) {
        
// Interrupt check for self-loop
ZalriVel.Runtime.Interrupts.Poll(c, m);

        c.V1 =  a.ReadU8(c.A2);
        if (c.V1 != c.V0) { c.A2 = c.A2 + 1;
        }
        else { c.A2 = c.A2 + 1;
        c.V1 =  a.ReadU8(c.A2);
        if (c.V1 == 0) { c.A2 = c.A2 + 1;
 break; }
        c.A2 = c.A2 + 1;
        }
        if (c.V1 != 0) { c.A1 = (uint)((int)c.A1 + 1);
        }
        }
        // Requests nodes with A0 = 6 and the 16-bit count in A1. On -1, DestroyEntity_st0 gets the
        // entity from S1 and the method returns.
        c.A0 = 6;
        c.V0 = 2147745792;
        c.V0 =  a.ReadU32(c.V0 - 14408);
        c.A1 = (uint)(c.A1 & 0xFFFF);
        c.RA = 2149223724;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295;
        if (c.A1 != c.V0) { c.V0 = c.A1 << 1;
        }
        else { c.V0 = c.A1 << 1;
        c.A0 = c.S1;
        c.RA = 2149223752;
        DestroyEntity_st0(c, m);
        goto L_80112FCC; }
        // On success the first node is table base + 52 * index, computed as in
        // SetCutsceneScript_st0. The index goes to word 9472 and the string pointer is reloaded
        // from its start.
        c.V0 = (uint)((int)c.V0 + (int)c.A1);
        c.V0 = c.V0 << 2;
        c.V0 = (uint)((int)c.V0 + (int)c.A1);
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A0 = (uint)((int)c.V0 + (int)c.V1);
        c.V1 = 2149318656;
        c.V1 = c.V1 + 9472;
        c.V0 = (uint)(c.S0 & 0xFFFF);
        c.V0 = c.V0 << 2;
        a.WriteU32( c.V1, c.A1);
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.A2 =  a.ReadU32(c.At + 2088);
        if (c.A0 == 0) { c.A3 = 56;
        }
        else { c.A3 = 56;
        // x starts at 56. T0 points at halfword 9428, whose value plus 6 becomes each node's +10.
        c.T4 = 6;
        c.T3 = 30;
        c.T2 = 406;
        c.T1 = 511;
        c.A1 = 8;
        c.T0 = (uint)((int)c.V1 - 44);
        do {
        
// Interrupt check for self-loop
ZalriVel.Runtime.Interrupts.Poll(c, m);

        // A 0 byte adds 4 to x and uses no node: continue re-tests the unchanged node, so the next
        // byte fills that same node.
        c.V1 =  a.ReadU8(c.A2);
        if (c.V1 != 0) { c.A2 = c.A2 + 1;
        }
        else { c.A2 = c.A2 + 1;
        c.A3 = (uint)((int)c.A3 + 4);
        continue; }
        // Any other byte becomes one glyph node: low nibble * 8 goes to +12 and high nibble * 8 to
        // +13 (0x4B gives 88 and 32), x goes to +8, then x advances by 8. The loop stops when a
        // node's next link is zero.
        c.V0 = c.V1 & 15;
        c.V0 = c.V0 << 3;
        a.WriteU8( c.A0 + 12,(byte)(c.V0 & 0xFF));
        c.V0 = c.V1 & 240;
        c.V0 = c.V0 >> 1;
        a.WriteU8( c.A0 + 7,(byte)(c.T4 & 0xFF));
        a.WriteU16( c.A0 + 26, (ushort)(c.T3 & 0xFFFF));
        a.WriteU16( c.A0 + 14, (ushort)(c.T2 & 0xFFFF));
        a.WriteU8( c.A0 + 13,(byte)(c.V0 & 0xFF));
        a.WriteU8( c.A0 + 25,(byte)(c.A1 & 0xFF));
        a.WriteU8( c.A0 + 24,(byte)(c.A1 & 0xFF));
        a.WriteU16( c.A0 + 38, (ushort)(c.T1 & 0xFFFF));
        a.WriteU16( c.A0 + 50, (ushort)(c.A1 & 0xFFFF));
        a.WriteU16( c.A0 + 8, (ushort)(c.A3 & 0xFFFF));
        c.V0 =  a.ReadU16(c.T0);
        c.A3 = (uint)((int)c.A3 + 8);
        c.V0 = (uint)((int)c.V0 + 6);
        a.WriteU16( c.A0 + 10, (ushort)(c.V0 & 0xFFFF));
        c.A0 =  a.ReadU32(c.A0);
        }
        while (c.A0 != 0);
        }
        L_80112FCC:
        c.RA =  a.ReadU32(c.SP + 24);
        c.S1 =  a.ReadU32(c.SP + 20);
        c.S0 =  a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetCutsceneEnd_st0(CpuContext c, IMemory m)
    {
        // The same PreHook.Run gate as the other cutscene entry points decides whether
        // SetCutsceneEnd_st0_Impl runs.
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_st0.SetCutsceneEnd_st0, c, m)) return;
        SetCutsceneEnd_st0_Impl(c , m);
    }
}
