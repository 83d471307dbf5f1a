/*
 * Per-frame entity behaviours run against an emulated register file (CpuContext) and PSMemory: the
 * three Entity* routines take an entity address in A0, save callee-saved registers in a stack
 * frame held in emulated memory, and branch on a step halfword at entity offset +44.
 * CreateExplosionPuff_no3 and func_801C1408_no3 obtain slots through Dispatcher.Call, spawn
 * entities into them and seed their fields from Random_no3. Random_no3 advances one shared seed
 * word, so call order changes every later result. Update_no3 runs its implementation only when a
 * pre-hook allows it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no3 {
    /// <summary>
    /// Copies two halfwords from 186 and 182 bytes before the entity into +2 and +6, then acts on
    /// step +44: step 0 initialises, step 1 acts on a sub-state at +124, and any other step does
    /// nothing more. Every path ends with +124 set to 0, so each sub-state request is handled at
    /// most once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDeathScythe(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if m is not a PSMemory.
        var mem = (PSMemory)m;
// Prologue: S0, S1 and RA go into a 32-byte frame and are restored at L_801C3168, so callers keep
// them.
c.SP = c.SP - 32;
mem.WriteU32(c.SP + 16, c.S0);
c.S0 = c.A0;
mem.WriteU32(c.SP + 24, c.RA);
mem.WriteU32(c.SP + 20, c.S1);
c.V0 = mem.ReadU16(c.S0 - 186);
c.V1 = mem.ReadU16(c.S0 - 182);
c.A0 = mem.ReadU16(c.S0 + 44);
mem.WriteU16(c.S0 + 2, unchecked((ushort)c.V0));
if (c.A0 != 0)
{
mem.WriteU16(c.S0 + 6, unchecked((ushort)c.V1));
c.V0 = 1;
if (c.A0 != c.V0)
{
mem.WriteU16(c.S0 + 124, unchecked((ushort)0));
            goto L_801C3168;
}
}
else
{
mem.WriteU16(c.S0 + 6, unchecked((ushort)c.V1));
// The sum is passed in A0 as the argument to InitializeEntity_no3.
c.A0 = 2149056512;
c.A0 = c.A0 + 2816;
c.RA = 0x801C11F4;
InitializeEntity_no3(c, m);
// Only the low 16 bits of this 32-bit constant reach +84.
c.V0 = 4294934536;
mem.WriteU16(c.S0 + 84, unchecked((ushort)c.V0));
c.V0 = 726;
mem.WriteU16(c.S0 + 22, unchecked((ushort)c.V0));
c.V0 = 68;
mem.WriteU16(c.S0 + 86, unchecked((ushort)0));
mem.WriteU16(c.S0 + 90, unchecked((ushort)c.V0));
            goto L_801C3154;
}
c.V1 = mem.ReadU16(c.S0 + 124);
if (c.V1 == 0)
{
c.V0 = 2;
}
else
{
c.V0 = 2;
if (c.V1 == c.V0)
{
c.V0 = (int)c.V1 < 3 ? (uint)1 : 0;
c.A0 = 2149056512;
c.A0 = c.A0 + 6988;
}
else
{
c.V0 = (int)c.V1 < 3 ? (uint)1 : 0;
if (c.V0 != 0)
{
// A0 is 1 (the step), so this keeps only sub-state 1; a value that is neither 1 nor 2 nor below 3
// cannot reach here.
if (c.V1 != c.A0)
{
mem.WriteU16(c.S0 + 124, unchecked((ushort)0));
            goto L_801C3168;
}
c.A0 = 2149056512;
c.A0 = c.A0 + 6976;
}
else
{
c.V0 = 3;
if (c.V1 != c.V0)
{
mem.WriteU16(c.S0 + 124, unchecked((ushort)0));
            goto L_801C3168;
}
// Sub-state 3 makes the same call as sub-state 2, then asks for a slot and spawns entity 94 into
// it.
c.A0 = 2149056512;
c.A0 = c.A0 + 6988;
c.A1 = c.S0;
c.RA = 0x801C1290;
Dispatcher.Call(c, m, 2149338516);
c.A0 = 2148007936;
c.A0 = c.A0 - 10152;
c.A1 = c.A0 + 6016;
c.RA = 0x801C12A0;
Dispatcher.Call(c, m, 2149340372);
c.S1 = c.V0;
// A zero result from the slot request means nothing is spawned.
if (c.S1 == 0)
{
c.A0 = 94;
            goto L_801C3154;
}
c.A0 = 94;
c.A1 = c.S1;
c.RA = 0x801C12B4;
CreateEntityFromCurrentEntity_no3(c, m);
// The child inherits +86 from this entity and gets 1 in its +48.
c.V1 = mem.ReadU16(c.S0 + 86);
c.V0 = 1;
mem.WriteU16(c.S1 + 48, unchecked((ushort)c.V0));
mem.WriteU16(c.S1 + 86, unchecked((ushort)c.V1));
            goto L_801C3154;
}
}
c.A1 = c.S0;
c.RA = 0x801C1278;
Dispatcher.Call(c, m, 2149338516);
mem.WriteU16(c.S0 + 124, unchecked((ushort)0));
            goto L_801C3168;
}
mem.WriteU16(c.S0 + 86, unchecked((ushort)0));
L_801C3154:
mem.WriteU16(c.S0 + 124, unchecked((ushort)0));
L_801C3168:
c.RA = mem.ReadU32(c.SP + 24);
c.S1 = mem.ReadU32(c.SP + 20);
c.S0 = mem.ReadU32(c.SP + 16);
c.SP = c.SP + 32;
    }

    /// <summary>
    /// A step-0 call initialises and picks a lifetime at +132 from +48 (32 if zero, else 64). A
    /// step-1 call counts it down and destroys the entity at zero. Other steps do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDeathScytheShadow(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
c.SP = c.SP - 32;
mem.WriteU32(c.SP + 20, c.S1);
c.S1 = c.A0;
mem.WriteU32(c.SP + 24, c.RA);
mem.WriteU32(c.SP + 16, c.S0);
c.V1 = mem.ReadU16(c.S1 + 44);
if (c.V1 == 0)
{
c.V0 = 1;
}
else
{
c.V0 = 1;
if (c.V1 != c.V0)
{
            goto L_801C3358;
}
goto L_801C3344;
}
c.A0 = 2149056512;
c.A0 = c.A0 + 2816;
c.S0 = mem.ReadU16(c.S1 + 86);
c.RA = 0x801C1330;
InitializeEntity_no3(c, m);
c.V1 = mem.ReadU16(c.S1 + 48);
c.V0 = 4294934536;
mem.WriteU16(c.S1 + 84, unchecked((ushort)c.V0));
c.V0 = 726;
mem.WriteU16(c.S1 + 22, unchecked((ushort)c.V0));
c.V0 = 68;
mem.WriteU16(c.S1 + 90, unchecked((ushort)c.V0));
if (c.V1 == 0)
{
mem.WriteU16(c.S1 + 86, unchecked((ushort)c.S0));
}
else
{
mem.WriteU16(c.S1 + 86, unchecked((ushort)c.S0));
c.V0 = 8;
mem.WriteU8(c.S1 + 25, unchecked((byte)c.V0));
c.V0 = 64;
            goto L_801C3354;
}
c.V0 = 12;
mem.WriteU8(c.S1 + 25, unchecked((byte)c.V0));
c.V0 = 32;
L_801C3354:
mem.WriteU16(c.S1 + 132, unchecked((ushort)c.V0));
c.V0 = 64;
mem.WriteU8(c.S1 + 108, unchecked((byte)c.V0));
c.V0 = 48;
mem.WriteU8(c.S1 + 24, unchecked((byte)c.V0));
            goto L_801C3358;
// With +48 = 0, the timer starts at 32 and +108 at 64. The 31 calls before destruction each
// subtract 2, ending at 2. With +48 nonzero, 63 calls subtract 1 from 64, ending at 1, so +108
// never wraps.
L_801C3344:
c.V0 = mem.ReadU16(c.S1 + 132);
c.V0 = c.V0 - 1;
mem.WriteU16(c.S1 + 132, unchecked((ushort)c.V0));
c.V0 = c.V0 & 65535;
if (c.V0 == 0)
{
c.A0 = c.S1;
c.RA = 0x801C13AC;
DestroyEntity_no3(c, m);
}
else
{
c.V0 = mem.ReadU16(c.S1 + 48);
if (c.V0 != 0)
{
c.V0 = mem.ReadU8(c.S1 + 108);
c.V0 = c.V0 - 1;
}
else
{
c.V0 = mem.ReadU8(c.S1 + 108);
// Adding 254 to a byte field is a subtraction of 2 after truncation.
c.V0 = unchecked(c.V0 + 254);
}
mem.WriteU8(c.S1 + 108, unchecked((byte)c.V0));
}
L_801C3358:
c.RA = mem.ReadU32(c.SP + 24);
c.S1 = mem.ReadU32(c.SP + 20);
c.S0 = mem.ReadU32(c.SP + 16);
c.SP = c.SP + 32;
    }

    /// <summary>
    /// Spawns up to six entities of id 98 from the entity whose address is read at 2147942400 -
    /// 15432. All six share one random angle and one random type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateExplosionPuff_no3(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
c.SP = c.SP - 48;
mem.WriteU32(c.SP + 40, c.RA);
mem.WriteU32(c.SP + 36, c.S5);
mem.WriteU32(c.SP + 32, c.S4);
mem.WriteU32(c.SP + 28, c.S3);
mem.WriteU32(c.SP + 24, c.S2);
mem.WriteU32(c.SP + 20, c.S1);
mem.WriteU32(c.SP + 16, c.S0);
c.RA = 0x801C141C;
Random_no3(c, m);
// S4 is 0..3; it is stored in each child's +136.
c.S4 = c.V0 & 3;
c.RA = 0x801C1424;
Random_no3(c, m);
c.V0 = c.V0 & 15;
c.V0 = c.V0 << 8;
// ((0..15) << 8) - 2048 gives -2048..1792 in steps of 256.
c.S3 = c.V0 - 2048;
c.S1 = 0;
c.S2 = 2148007936;
c.S2 = c.S2 - 10152;
c.S5 = 2;
c.A0 = c.S2;
// S1 runs 0..5. A slot request that returns zero skips that child but still counts.
do {
Interrupts.Poll(c, m);
c.A1 = c.S2 + 6016;
c.RA = 0x801C144C;
Dispatcher.Call(c, m, 2149340372);
c.S0 = c.V0;
if (c.S0 == 0)
{
c.A0 = 98;
}
else
{
c.A0 = 98;
c.A1 = 2147942400;
c.A1 = mem.ReadU32(c.A1 - 15432);
c.A2 = c.S0;
c.RA = 0x801C1468;
CreateEntityFromEntity_no3(c, m);
// +137 gets 6 - S1, so the children get 6, 5, 4, 3, 2, 1.
c.V0 = 6;
c.V0 = c.V0 - c.S1;
mem.WriteU16(c.S0 + 48, unchecked((ushort)c.S5));
mem.WriteU8(c.S0 + 137, unchecked((byte)c.V0));
mem.WriteU16(c.S0 + 132, unchecked((ushort)c.S3));
mem.WriteU8(c.S0 + 136, unchecked((byte)c.S4));
}
c.S1 = c.S1 + 1;
c.V0 = (int)c.S1 < 6 ? (uint)1 : 0;
if (c.V0 == 0)
{
            break;
}
c.A0 = c.S2;
} while (true);
c.A0 = c.S2;
c.RA = mem.ReadU32(c.SP + 40);
c.S5 = mem.ReadU32(c.SP + 36);
c.S4 = mem.ReadU32(c.SP + 32);
c.S3 = mem.ReadU32(c.SP + 28);
c.S2 = mem.ReadU32(c.SP + 24);
c.S1 = mem.ReadU32(c.SP + 20);
c.S0 = mem.ReadU32(c.SP + 16);
c.SP = c.SP + 48;
    }

    /// <summary>
    /// Repeats the body of CreateExplosionPuff_no3 from the first Random_no3 call on, with the same
    /// calls and field writes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C1408_no3(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
mem.WriteU32(c.SP + 28, c.S3);
mem.WriteU32(c.SP + 24, c.S2);
mem.WriteU32(c.SP + 20, c.S1);
mem.WriteU32(c.SP + 16, c.S0);
c.RA = 0x801C141C;
Random_no3(c, m);
c.S4 = c.V0 & 3;
c.RA = 0x801C1424;
Random_no3(c, m);
c.V0 = c.V0 & 15;
c.V0 = c.V0 << 8;
c.S3 = c.V0 - 2048;
c.S1 = 0;
c.S2 = 2148007936;
c.S2 = c.S2 - 10152;
c.S5 = 2;
c.A0 = c.S2;
do {
Interrupts.Poll(c, m);
c.A1 = c.S2 + 6016;
c.RA = 0x801C144C;
Dispatcher.Call(c, m, 2149340372);
c.S0 = c.V0;
if (c.S0 == 0)
{
c.A0 = 98;
}
else
{
c.A0 = 98;
c.A1 = 2147942400;
c.A1 = mem.ReadU32(c.A1 - 15432);
c.A2 = c.S0;
c.RA = 0x801C1468;
CreateEntityFromEntity_no3(c, m);
c.V0 = 6;
c.V0 = c.V0 - c.S1;
mem.WriteU16(c.S0 + 48, unchecked((ushort)c.S5));
mem.WriteU8(c.S0 + 137, unchecked((byte)c.V0));
mem.WriteU16(c.S0 + 132, unchecked((ushort)c.S3));
mem.WriteU8(c.S0 + 136, unchecked((byte)c.S4));
}
c.S1 = c.S1 + 1;
c.V0 = (int)c.S1 < 6 ? (uint)1 : 0;
if (c.V0 == 0)
{
            break;
}
c.A0 = c.S2;
} while (true);
c.A0 = c.S2;
c.RA = mem.ReadU32(c.SP + 40);
c.S5 = mem.ReadU32(c.SP + 36);
c.S4 = mem.ReadU32(c.SP + 32);
c.S3 = mem.ReadU32(c.SP + 28);
c.S2 = mem.ReadU32(c.SP + 24);
c.S1 = mem.ReadU32(c.SP + 20);
c.S0 = mem.ReadU32(c.SP + 16);
c.SP = c.SP + 48;
    }

    /// <summary>
    /// Steps 0..4 index a word table at 2149253120 + 30052. Steps of 5 or more return untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionPuffOpaque_no3(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
c.SP = c.SP - 32;
mem.WriteU32(c.SP + 20, c.S1);
c.S1 = c.A0;
mem.WriteU32(c.SP + 24, c.RA);
mem.WriteU32(c.SP + 16, c.S0);
c.V1 = mem.ReadU16(c.S1 + 44);
c.V0 = c.V1 < 5 ? (uint)1 : 0;
if (c.V0 == 0)
{
c.V0 = c.V1 << 2;
}
else
{
c.V0 = c.V1 << 2;
// Each table word is matched against five known targets. Any other value is run through
// Dispatcher.Call, and the method returns at once.
c.At = 2149253120;
c.At = unchecked(c.At + c.V0);
c.V0 = mem.ReadU32(c.At + 30052);
uint _sjt = c.V0;
if (_sjt <= 2149324204) {
if (_sjt == 2149324024) { goto L_801C3A40; }
if (_sjt == 2149324204) { goto L_801C3A54; }
} else {
if (_sjt == 2149324232) { goto L_801C3A88; }
if (_sjt == 2149324388) { goto L_801C3B14; }
if (_sjt == 2149324736) { goto L_801C3C08; }
}
Dispatcher.Call(c, m, c.V0);
return;
// Init block: the low nibble of +48 selects a 12-byte record.
L_801C3A40:
c.A0 = 2149056512;
c.A0 = c.A0 + 2756;
c.RA = 0x801C1508;
InitializeEntity_no3(c, m);
c.A0 = mem.ReadU16(c.S1 + 48);
c.V0 = 2149056512;
c.V0 = c.V0 + 7260;
// A0 * 12 via (A0*2 + A0) << 2. For +48 = 0x0213, index 3 reads the record at offset 36 and sets
// step +44 to 4.
c.A0 = c.A0 & 15;
c.V1 = c.A0 << 1;
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 << 2;
c.V1 = c.V1 + c.V0;
c.V0 = mem.ReadU16(c.V1 + 4);
c.V0 = c.V0 + 208;
mem.WriteU16(c.S1 + 22, unchecked((ushort)c.V0));
c.V0 = mem.ReadU8(c.V1 + 6);
mem.WriteU8(c.S1 + 24, unchecked((byte)c.V0));
c.V0 = mem.ReadU16(c.V1);
// Record layout: +0 goes to +84, +2 to +90, +4 plus 208 to +22, +6 to +24, and the word at +8 to
// +128.
mem.WriteU16(c.S1 + 84, unchecked((ushort)c.V0));
c.V0 = mem.ReadU16(c.V1 + 2);
mem.WriteU16(c.S1 + 90, unchecked((ushort)c.V0));
c.V0 = mem.ReadU32(c.V1 + 8);
c.V1 = mem.ReadU16(c.S1 + 48);
c.A0 = c.A0 + 1;
mem.WriteU16(c.S1 + 44, unchecked((ushort)c.A0));
mem.WriteU32(c.S1 + 128, c.V0);
// A nonzero high byte of +48 goes to +36, so 0x0213 stores 2.
c.V0 = c.V1 & 65280;
if (c.V0 == 0)
{
c.V0 = c.V0 >> 8;
}
else
{
c.V0 = c.V0 >> 8;
mem.WriteU16(c.S1 + 36, unchecked((ushort)c.V0));
}
c.V0 = mem.ReadU16(c.S1 + 48);
c.V0 = c.V0 & 240;
// Any of bits 4..7 set in +48 overrides +22, +24 and +20 with fixed values.
if (c.V0 == 0)
{
c.V0 = 33183;
            goto L_801C3C60;
}
c.V0 = 33183;
mem.WriteU16(c.S1 + 22, unchecked((ushort)c.V0));
c.V0 = 16;
mem.WriteU8(c.S1 + 24, unchecked((byte)c.V0));
c.V0 = 1;
mem.WriteU16(c.S1 + 20, unchecked((ushort)c.V0));
            goto L_801C3C60;
// +12 is set after MoveEntity_no3, so this frame's move uses the old value.
L_801C3A54:
c.RA = 0x801C15B4;
MoveEntity_no3(c, m);
c.A1 = c.S1;
c.A0 = mem.ReadU32(c.S1 + 128);
c.V0 = 65536;
mem.WriteU32(c.S1 + 12, c.V0);
            goto L_801C3BEC_2;
// A zero result from the call on the +128 word destroys the entity; otherwise the sub-step +46
// advances.
L_801C3A88:
c.A0 = mem.ReadU32(c.S1 + 128);
c.A1 = c.S1;
c.RA = 0x801C15D4;
Dispatcher.Call(c, m, 2149338516);
if (c.V0 == 0)
{
c.V0 = 1;
            goto L_801C3B10;
}
c.V0 = 1;
// At sub-step 1 it waits until +80 equals 5. Sub-step 0 sets +25 and +108 = 128. Sub-step 2 lowers
// +108 by 4 each frame (adding 252 to a byte).
c.V1 = mem.ReadU16(c.S1 + 46);
if (c.V1 == c.V0)
{
c.V0 = (int)c.V1 < 2 ? (uint)1 : 0;
c.V1 = mem.ReadU16(c.S1 + 80);
c.V0 = 5;
if (c.V1 != c.V0)
{
            goto L_801C3C60;
}
c.V0 = mem.ReadU16(c.S1 + 46);
}
else
{
c.V0 = (int)c.V1 < 2 ? (uint)1 : 0;
if (c.V0 != 0)
{
if (c.V1 != 0)
{
c.V0 = 8;
            goto L_801C3C60;
}
c.V0 = 8;
mem.WriteU8(c.S1 + 25, unchecked((byte)c.V0));
c.V0 = mem.ReadU16(c.S1 + 46);
c.V1 = 128;
mem.WriteU8(c.S1 + 108, unchecked((byte)c.V1));
}
else
{
c.V0 = 2;
if (c.V1 != c.V0)
{
            goto L_801C3C60;
}
c.V0 = mem.ReadU8(c.S1 + 108);
c.V0 = unchecked(c.V0 + 252);
mem.WriteU8(c.S1 + 108, unchecked((byte)c.V0));
            goto L_801C3C60;
}
}
c.V0 = c.V0 + 1;
mem.WriteU16(c.S1 + 46, unchecked((ushort)c.V0));
            goto L_801C3C60;
L_801C3B14:
c.V0 = mem.ReadU16(c.S1 + 46);
if (c.V0 == 0)
{
c.V0 = mem.ReadU8(c.S1 + 25);
c.V1 = mem.ReadU8(c.S1 + 136);
c.V0 = c.V0 | 4;
mem.WriteU8(c.S1 + 25, unchecked((byte)c.V0));
c.V0 = 1;
// Type +136 == 1 with +137 >= 4 lowers +137 by 3 and turns the angle back 2048. Type 2 adds +137 *
// 192 to the angle.
if (c.V1 != c.V0)
{
c.V0 = 2;
if (c.V1 == c.V0)
{
c.A0 = 2454257664;
c.V0 = mem.ReadU8(c.S1 + 137);
c.V1 = c.V0 << 1;
c.V1 = c.V1 + c.V0;
c.V0 = mem.ReadU16(c.S1 + 132);
c.V1 = c.V1 << 6;
c.V0 = c.V0 + c.V1;
mem.WriteU16(c.S1 + 132, unchecked((ushort)c.V0));
}
else
{
c.A0 = 2454257664;
}
}
else
{
c.V0 = 2;
c.V0 = mem.ReadU8(c.S1 + 137);
c.V0 = (int)c.V0 < 4 ? (uint)1 : 0;
if (c.V0 != 0)
{
c.A0 = 2454257664;
}
else
{
c.A0 = 2454257664;
c.V0 = mem.ReadU8(c.S1 + 137);
c.V1 = mem.ReadU16(c.S1 + 132);
c.V0 = unchecked(c.V0 + 253);
c.V1 = c.V1 - 2048;
mem.WriteU8(c.S1 + 137, unchecked((byte)c.V0));
mem.WriteU16(c.S1 + 132, unchecked((ushort)c.V1));
}
}
// V1 = +137 * 320. The multiply-high, add and shift sequence gives V1 / 28 rounded toward zero.
// With +137 = 6: 1920 gives HI -823, then (-823 + 1920) >> 4 = 68.
c.V0 = mem.ReadU8(c.S1 + 137);
c.A0 = c.A0 | 9363;
c.V1 = c.V0 << 2;
c.V1 = unchecked(c.V1 + c.V0);
c.V1 = c.V1 << 6;
{ var p = (long)(int)c.V1 * (long)(int)c.A0; c.LO = (uint)p; c.HI = (uint)(p >> 32); }
c.V0 = mem.ReadU16(c.S1 + 132);
// The angle is masked to 0..4095 and also copied to +30 before the rsin and rcos calls.
c.V0 = c.V0 & 4095;
mem.WriteU16(c.S1 + 132, unchecked((ushort)c.V0));
c.A0 = unchecked((uint)(short)mem.ReadU16(c.S1 + 132));
mem.WriteU16(c.S1 + 30, unchecked((ushort)c.V0));
c.S0 = c.HI;
c.S0 = c.S0 + c.V1;
c.S0 = (uint)((int)c.S0 >> 4);
c.V1 = (uint)((int)c.V1 >> 31);
c.S0 = c.S0 - c.V1;
c.RA = 0x801C1738;
SoTN_main.rsin(c, m);
{ var p = (long)(int)c.S0 * (long)(int)c.V0; c.LO = (uint)p; c.HI = (uint)(p >> 32); }
c.A0 = unchecked((uint)(short)mem.ReadU16(c.S1 + 132));
c.V0 = c.LO;
mem.WriteU32(c.S1 + 8, c.V0);
c.RA = 0x801C174C;
SoTN_main.rcos(c, m);
{ var p = (long)(int)c.S0 * (long)(int)c.V0; c.LO = (uint)p; c.HI = (uint)(p >> 32); }
c.V0 = mem.ReadU16(c.S1 + 46);
c.V0 = c.V0 + 1;
mem.WriteU16(c.S1 + 46, unchecked((ushort)c.V0));
c.V0 = c.LO;
c.V0 = unchecked(0u - c.V0);
mem.WriteU32(c.S1 + 12, c.V0);
}
// Once +80 reaches 13, both velocities lose a quarter each frame. The +3 bias on negatives makes
// >> 2 round toward zero: -101 becomes -101 - (-25) = -76.
c.V0 = mem.ReadU16(c.S1 + 80);
c.V0 = c.V0 < 13 ? (uint)1 : 0;
if (c.V0 != 0)
{
            goto L_801C3BEC;
}
c.V1 = mem.ReadU32(c.S1 + 8);
if ((int)c.V1 >= 0)
{
c.V0 = c.V1;
}
else
{
c.V0 = c.V1;
c.V0 = unchecked(c.V1 + 3u);
}
c.V0 = (uint)((int)c.V0 >> 2);
c.A0 = mem.ReadU32(c.S1 + 12);
c.V0 = c.V1 - c.V0;
mem.WriteU32(c.S1 + 8, c.V0);
if ((int)c.A0 >= 0)
{
c.V0 = c.A0;
}
else
{
c.V0 = c.A0;
c.V0 = unchecked(c.A0 + 3u);
}
c.V0 = (uint)((int)c.V0 >> 2);
c.V0 = c.A0 - c.V0;
mem.WriteU32(c.S1 + 12, c.V0);
            goto L_801C3BEC;
L_801C3C08:
c.V0 = mem.ReadU16(c.S1 + 46);
if (c.V0 == 0)
{
c.RA = 0x801C17D8;
Random_no3(c, m);
// 4294901760 | 16384 is -49152 as a signed word.
c.V1 = 4294901760;
c.V1 = c.V1 | 16384;
mem.WriteU32(c.S1 + 12, c.V1);
c.V1 = mem.ReadU16(c.S1 + 46);
c.V0 = c.V0 & 1;
mem.WriteU16(c.S1 + 20, unchecked((ushort)c.V0));
c.V0 = 192;
mem.WriteU16(c.S1 + 26, unchecked((ushort)c.V0));
c.V0 = mem.ReadU8(c.S1 + 25);
c.V1 = c.V1 + 1;
c.V0 = c.V0 | 1;
mem.WriteU8(c.S1 + 25, unchecked((byte)c.V0));
mem.WriteU16(c.S1 + 46, unchecked((ushort)c.V1));
}
L_801C3BEC:
c.RA = 0x801C1814;
MoveEntity_no3(c, m);
c.A0 = mem.ReadU32(c.S1 + 128);
c.A1 = c.S1;
L_801C3BEC_2:
c.RA = 0x801C1824;
Dispatcher.Call(c, m, 2149338516);
// All moving blocks end here: MoveEntity_no3, then the call on +128. A zero result destroys the
// entity.
if (c.V0 != 0)
{
            goto L_801C3C60;
}
L_801C3B10:
c.A0 = c.S1;
c.RA = 0x801C1834;
DestroyEntity_no3(c, m);
}
L_801C3C60:
c.RA = mem.ReadU32(c.SP + 24);
c.S1 = mem.ReadU32(c.SP + 20);
c.S0 = mem.ReadU32(c.SP + 16);
c.SP = c.SP + 32;
    }

    /// <summary>
    /// Advances the seed word at 2148073472 + 30904 to seed * 257 * 65537 + 1, modulo 2^32, and
    /// returns its top byte (0..255) in V0. A seed of 1 becomes 16843010 and returns 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_no3(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
c.V1 = 2148073472;
c.V1 = mem.ReadU32(c.V1 + 30904);
c.V0 = c.V1 << 8;
c.V0 = c.V0 + c.V1;
c.V1 = c.V0 << 16;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1u;
c.At = 2148073472;
mem.WriteU32(c.At + 30904, c.V0);
c.V0 = c.V0 >> 24;
    }

    /// <summary>
    /// Update_no3_Impl runs only when PreHook.Run returns true for WidescreenPatch.UpdateWide.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_no3(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m))
            return;
        Update_no3_Impl(c, m);
    }
}
