using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rare
{
    /// <summary>
    /// Entry: A0 holds the entity record, which stays in S0 for the whole call. S0 and RA are saved
    /// in a 24-byte stack frame and restored before returning, so the nested calls cannot clobber
    /// the caller's values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityWerewolfAttackHitbox(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.SP -= 24u;
        ram.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 20u, c.RA);
        // A zero halfword at offset 44 means the record has not been set up yet.
        // InitializeEntity_rare then runs with a fixed address in A0, and the halfword at 86 is
        // cleared before the normal per-call work.
        c.V0 = ram.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u) { c.A0 = 2149056512u; c.A0 += 1996u; c.RA = 2149285704u;
        InitializeEntity_rare(c, m); ram.WriteU16(c.S0 + 86u, (ushort)0); }
        // The negative offsets reach a record that starts 188 bytes below S0. For example, -150 is
        // its offset 38, -168 its 20, -102 its 86, and -188 and -184 its words at 0 and 4. If that
        // record's halfword 38 is not 26, this entity is passed to the routine at 2149228376 and
        // nothing else happens this call.
        c.V1 = ram.ReadU16(c.S0 - 150u);
        c.V0 = 26u;
        if (c.V1 != c.V0) { c.A0 = c.S0; c.RA = 2149285732u;
        Dispatcher.Call(c, m, 2149228376u); }
        else { c.A0 = ram.ReadU16(c.S0 - 168u); c.A1 = (uint)(short)ram.ReadU16(c.S0 - 102u);
        c.V0 = ram.ReadU32(c.S0 - 188u);
        c.V1 = ram.ReadU32(c.S0 - 184u);
        // The other record's halfword 20 and its words at 0 and 4 are copied to the same offsets
        // here, so this entity tracks that record every call.
        ram.WriteU16(c.S0 + 20u, (ushort)c.A0);
        ram.WriteU32(c.S0, c.V0);
        ram.WriteU32(c.S0 + 4u, c.V1);
        // The other record's halfword 86, sign-extended, indexes a byte table at base+7960. That
        // byte times 4 selects a 4-byte row at base+7892; for example, a byte of 3 gives the row
        // at base+7904.
        c.At = 2149056512u;
        c.At += c.A1;
        c.V0 = ram.ReadU8(c.At + 7960u);
        c.V1 = 2149056512u;
        c.V1 += 7892u;
        c.V0 <<= 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = ram.ReadU8(c.V1);
        c.V1 += 1u;
        // Shifting left 24 and then arithmetic-right 24 sign-extends a row byte, so 0xF0 becomes
        // -16. The first two bytes become signed halfwords at 16 and 18, and the last two are
        // copied unsigned to bytes 70 and 71.
        c.V0 <<= 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        ram.WriteU16(c.S0 + 16u, (ushort)c.V0);
        c.V0 = ram.ReadU8(c.V1);
        c.V1 += 1u;
        c.V0 <<= 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        ram.WriteU16(c.S0 + 18u, (ushort)c.V0);
        c.V0 = ram.ReadU8(c.V1);
        ram.WriteU8(c.S0 + 70u, (byte)c.V0);
        c.V0 = ram.ReadU8(c.V1 + 1u);
        ram.WriteU8(c.S0 + 71u, (byte)c.V0); }
        c.RA = ram.ReadU32(c.SP + 20u);
        c.S0 = ram.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    /// <summary>
    /// The halfword at 44 picks the path. 0 runs setup and then the motion code, 1 runs only the
    /// motion code, and any other value returns at once through L0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityWerewolfEnergyWave(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.SP -= 24u;
        ram.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 20u, c.RA);
        c.V1 = ram.ReadU16(c.S0 + 44u);
        // Setup sets halfword 86 to 57 and zeroes word 12. Word 8 depends on halfword 20: zero
        // gives 0xFFFB0000|0x8000, which is -294912, and nonzero gives 262144|0x8000, which is
        // 294912. The two values are equal in size and opposite in sign.
        if (c.V1 != 0u) { c.V0 = 1u; if (c.V1 != c.V0) goto L0; }
        else { c.A0 = 2149056512u; c.A0 += 2008u; c.RA = 2149285948u;
        InitializeEntity_rare(c, m);
        c.V1 = ram.ReadU16(c.S0 + 20u);
        c.V0 = 57u;
        ram.WriteU16(c.S0 + 86u, (ushort)c.V0);
        if (c.V1 == 0u) { c.V0 = 4294639616u; }
        else { c.V0 = 4294639616u; c.V0 = 262144u; }
        c.V0 |= 32768u;
        ram.WriteU32(c.S0 + 8u, c.V0);
        ram.WriteU32(c.S0 + 12u, 0u); }
        c.RA = 2149285992u;
        MoveEntity_rare(c, m);
        // Word 12 drops by 5120 on every call, so after the first call it is -5120. ratan2
        // receives the negation of the new value in A0 (5120) and the absolute value of word 8 in
        // A1. The sign of word 8 therefore does not change the angle.
        c.V0 = ram.ReadU32(c.S0 + 12u);
        c.A1 = ram.ReadU32(c.S0 + 8u);
        c.V0 -= 5120u;
        c.A0 = 0u - c.V0;
        if ((int)c.A1 < 0) { c.A1 = 0u - c.A1; }
        ram.WriteU32(c.S0 + 12u, c.V0);
        c.RA = 2149286028u;
        SoTN_main.ratan2(c, m);
        c.V1 = 54u;
        // The angle is sign-extended from 16 bits into V1. Halfword 86 is then raised step by
        // step: below 129 gives 54, 129 to 320 gives 55, 321 to 384 gives 56, and 385 or more
        // gives 57. For example, 200 writes only 55, while 400 writes 55, then 56, then 57.
        c.V0 <<= 16;
        ram.WriteU16(c.S0 + 86u, (ushort)c.V1);
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < 129 ? 1 : 0);
        if (c.V0 != 0u) { c.V0 = (uint)((int)c.V1 < 321 ? 1 : 0); }
        else { c.V0 = (uint)((int)c.V1 < 321 ? 1 : 0);
        c.V0 = 55u;
        ram.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.V0 = (uint)((int)c.V1 < 321 ? 1 : 0); }
        if (c.V0 != 0u) { c.V0 = (uint)((int)c.V1 < 385 ? 1 : 0); }
        else { c.V0 = (uint)((int)c.V1 < 385 ? 1 : 0);
        c.V0 = 56u;
        ram.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.V0 = (uint)((int)c.V1 < 385 ? 1 : 0); }
        if (c.V0 != 0u) { c.V0 = 57u; }
        else { c.V0 = 57u;
        ram.WriteU16(c.S0 + 86u, (ushort)c.V0); }
        L0:
        c.RA = ram.ReadU32(c.SP + 20u);
        c.S0 = ram.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    /// <summary>
    /// The halfword at 44 being zero triggers one-time setup. Every call after that advances a
    /// counter and fades byte 108 until the entity is handed off.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityWerewolfSpinAttackAfterImage(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.SP -= 24u;
        ram.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 20u, c.RA);
        c.V0 = ram.ReadU16(c.S0 + 44u);
        // Setup stores 12 and 48 in bytes 25 and 24 and 96 in byte 108, and clears halfword 60.
        // Halfword 22 becomes a halfword from base+1990 minus 32759. Word 52 gains bits
        // 0x200000|0x2000, and halfword 86 is copied from halfword 48.
        if (c.V0 == 0u) { c.A0 = 2149056512u; c.A0 += 1984u; c.RA = 2149286168u;
        InitializeEntity_rare(c, m); c.A0 = 2097152u;
        c.V1 = 2149056512u;
        c.V1 = ram.ReadU16(c.V1 + 1990u);
        c.V0 = 12u;
        ram.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.V0 = 48u;
        ram.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = 96u;
        ram.WriteU8(c.S0 + 108u, (byte)c.V0);
        c.V0 = ram.ReadU32(c.S0 + 52u);
        c.A0 |= 8192u;
        ram.WriteU16(c.S0 + 60u, (ushort)0);
        c.V1 -= 32759u;
        ram.WriteU16(c.S0 + 22u, (ushort)c.V1);
        c.V1 = ram.ReadU16(c.S0 + 48u);
        c.V0 |= c.A0;
        ram.WriteU32(c.S0 + 52u, c.V0);
        ram.WriteU16(c.S0 + 86u, (ushort)c.V1); }
        // Halfword 128 counts calls. Shifting left 16 tests only its low 16 bits, so 65535+1 wraps
        // to zero; on that call halfword 86 is cleared instead of being reloaded from halfword 48.
        c.V0 = ram.ReadU16(c.S0 + 128u);
        c.V0 = c.V0 + 1u;
        ram.WriteU16(c.S0 + 128u, (ushort)c.V0);
        c.V0 <<= 16;
        if (c.V0 == 0u) { ram.WriteU16(c.S0 + 86u, (ushort)0); }
            else { c.V0 = ram.ReadU16(c.S0 + 48u);
        ram.WriteU16(c.S0 + 86u, (ushort)c.V0); }
        // Adding 248 to a byte subtracts 8, so byte 108 goes 96, 88 and so on down to 0 after 12
        // calls. At zero the entity is passed to the routine at 2149228376.
        c.V0 = ram.ReadU8(c.S0 + 108u);
        c.V0 = c.V0 + 248u;
        ram.WriteU8(c.S0 + 108u, (byte)c.V0);
        c.V0 = ram.ReadU8(c.S0 + 108u);
        if (c.V0 == 0u) { c.A0 = c.S0; c.RA = 2149286328u;
        Dispatcher.Call(c, m, 2149228376u); }
        c.RA = ram.ReadU32(c.SP + 20u);
        c.S0 = ram.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    /// <summary>
    /// S0 to S5 and RA are kept in a 112-byte frame. Bytes SP+16 to SP+39 hold scratch vectors and
    /// SP+40 holds a matrix. State 0 at offset 44 runs setup and falls into L0, state 1 goes
    /// straight to L0, and any other state exits through L6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityWerewolfDeathFlames(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.SP -= 112u;
        ram.WriteU32(c.SP + 88u, c.S2);
        c.S2 = c.A0;
        ram.WriteU32(c.SP + 104u, c.RA);
        ram.WriteU32(c.SP + 100u, c.S5);
        ram.WriteU32(c.SP + 96u, c.S4);
        ram.WriteU32(c.SP + 92u, c.S3);
        ram.WriteU32(c.SP + 84u, c.S1);
        ram.WriteU32(c.SP + 80u, c.S0);
        c.V1 = ram.ReadU16(c.S2 + 44u);
        if (c.V1 == 0u) { c.V0 = 1u; }
        else { c.V0 = 1u; if (c.V1 != c.V0) goto L6; goto L0; }
        c.A0 = 2149056512u;
        c.A0 += 1852u;
        c.RA = 2149286432u;
        InitializeEntity_rare(c, m);
        // A function pointer read from a fixed address is called with A0=4 and A1=128. Its result
        // is sign-extended, and -1 sends the entity to L1, which passes it to the routine at
        // 2149228376 and exits.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 14408u);
        c.A1 = 128u;
        c.RA = 2149286456u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0) { c.V0 = c.A0 << 1; goto L1; }
        // The index i is scaled as ((i*2+i)*4+i)*4, which is 52*i; for example, i=2 gives 104. The
        // resulting address goes into word 124 and i into word 100, and word 52 gains bit
        // 0x800000.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 <<= 2;
        c.V0 = c.V0 + c.A0;
        c.V0 <<= 2;
        c.V1 = 2148007936u;
        c.V1 += 28652u;
        c.S0 = c.V0 + c.V1;
        c.V0 = ram.ReadU32(c.S2 + 52u);
        c.V1 = 8388608u;
        ram.WriteU32(c.S2 + 100u, c.A0);
        ram.WriteU32(c.S2 + 124u, c.S0);
        c.V0 |= c.V1;
        if (c.S0 == 0u) { ram.WriteU32(c.S2 + 52u, c.V0); }
        else { ram.WriteU32(c.S2 + 52u, c.V0);
        // The list starting at word 124 is walked through each record's word at offset 0 until it
        // is null. Each record gets halfword 26=23, 14=740, 50=8, and halfword 38 taken from the
        // entity's halfword 36.
        c.A1 = 23u;
        c.A0 = 740u;
        c.V1 = 8u;
        do { Interrupts.Poll(c, m);
        ram.WriteU16(c.S0 + 26u, (ushort)c.A1);
        ram.WriteU16(c.S0 + 14u, (ushort)c.A0);
        c.V0 = ram.ReadU16(c.S2 + 36u);
        ram.WriteU16(c.S0 + 50u, (ushort)c.V1);
        ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
        c.S0 = ram.ReadU32(c.S0); }
        while (c.S0 != 0u); }
        // Halfword 128 is a countdown that starts at 256.
        c.V0 = 256u;
        ram.WriteU16(c.S2 + 128u, (ushort)c.V0);
        // Whenever the low 5 bits of the countdown are zero, the routine at 2149253148 is called
        // with 1633. That happens every 32 calls, starting on the first call because 256 has all
        // five bits clear. When the decremented value reaches zero in its low 16 bits, the entity
        // goes to L1.
        L0:
        c.V0 = ram.ReadU16(c.S2 + 128u);
        c.V0 &= 31u;
        if (c.V0 == 0u) { c.A0 = 1633u;
        c.RA = 2149286616u;
        Dispatcher.Call(c, m, 2149253148u); }
        c.V0 = ram.ReadU16(c.S2 + 128u);
        c.V1 = c.V0 - 1u;
        c.V0 = c.V1 << 16;
        if (c.V0 != 0u) { ram.WriteU16(c.S2 + 128u, (ushort)c.V1); goto L2; }
        else { ram.WriteU16(c.S2 + 128u, (ushort)c.V1); }
        L1:
        c.A0 = c.S2;
        c.RA = 2149286648u;
        Dispatcher.Call(c, m, 2149228376u);
        goto L6;
        L2:
        c.V0 = c.V1 & 3u;
        if (c.V0 == 0u) {
        c.V0 = ram.ReadU16(c.S2 + 156u);
        c.V1 = (uint)(short)ram.ReadU16(c.S2 + 128u);
        c.V0 = c.V0 - 32u;
        ram.WriteU16(c.S2 + 156u, (ushort)c.V0);
        // S1 is the value written to every colour byte of a new record. It equals the countdown
        // while the countdown is below 97, and 64 otherwise; for example, 80 gives 80 and 200
        // gives 64.
        c.V0 = (uint)((int)c.V1 < 97 ? 1 : 0);
        if (c.V0 != 0u) { c.S4 = 0u; }
        else { c.S4 = 0u;
        c.V1 = 64u; }
        // S4 counts attempts rather than successes, so the loop always stops after 3 tries. S3
        // advances by 1365 each time, so three steps reach 4095.
        c.S1 = c.V1;
        c.S3 = 0u;
        while (true) { Interrupts.Poll(c, m);
        c.A0 = ram.ReadU32(c.S2 + 124u);
        c.A1 = 2u;
        c.RA = 2149286720u;
        FindFirstUnkPrim2_rare(c, m);
        c.S0 = c.V0;
        // FindFirstUnkPrim2_rare looks up a record from the list head with A1=2. When it returns
        // one, UnkPolyFunc2_rare prepares it. The record its word 0 points to gets halfwords 32,
        // 34 and 22 cleared and halfword 20 set to halfword 156 plus S3 plus Random_rare's result.
        if (c.S0 == 0u) { c.S4 = c.S4 + 1u; }
        else { c.S4 = c.S4 + 1u;
        c.A0 = c.S0;
        c.RA = 2149286740u;
        UnkPolyFunc2_rare(c, m);
        c.V0 = ram.ReadU32(c.S0);
        ram.WriteU16(c.V0 + 32u, (ushort)0);
        c.V0 = ram.ReadU32(c.S0);
        ram.WriteU16(c.V0 + 34u, (ushort)0);
        c.RA = 2149286764u;
        Random_rare(c, m);
        c.V1 = ram.ReadU16(c.S2 + 156u);
        c.A0 = ram.ReadU32(c.S0);
        c.V1 = c.V1 + c.S3;
        c.V1 += c.V0;
        ram.WriteU16(c.A0 + 20u, (ushort)c.V1);
        c.V0 = ram.ReadU32(c.S0);
        ram.WriteU16(c.V0 + 22u, (ushort)0);
        ram.WriteU8(c.S0 + 42u, (byte)c.S1);
        ram.WriteU8(c.S0 + 41u, (byte)c.S1);
        ram.WriteU8(c.S0 + 40u, (byte)c.S1);
        ram.WriteU8(c.S0 + 30u, (byte)c.S1);
        ram.WriteU8(c.S0 + 29u, (byte)c.S1);
        ram.WriteU8(c.S0 + 28u, (byte)c.S1);
        ram.WriteU8(c.S0 + 18u, (byte)c.S1);
        ram.WriteU8(c.S0 + 17u, (byte)c.S1);
        ram.WriteU8(c.S0 + 16u, (byte)c.S1);
        ram.WriteU8(c.S0 + 6u, (byte)c.S1);
        ram.WriteU8(c.S0 + 5u, (byte)c.S1);
        ram.WriteU8(c.S0 + 4u, (byte)c.S1);
        c.S0 = ram.ReadU32(c.S0);
        c.V0 = 8u;
        ram.WriteU16(c.S0 + 50u, (ushort)c.V0); }
        c.V0 = (uint)((int)c.S4 < 3 ? 1 : 0);
        if (c.V0 == 0u) { break; }
        c.S3 = c.S3 + 1365u; }
        c.S3 = c.S3 + 1365u; }
        // The geometry screen is set to 512 and the offset to the entity's sign-extended halfwords
        // 2 and 6. S4 points at the vertex data at base+8024, and S3 is halfword 6 plus 8, which
        // serves as a limit below.
        c.A0 = 512u;
        c.RA = 2149286876u;
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = (uint)(short)ram.ReadU16(c.S2 + 2u);
        c.A1 = (uint)(short)ram.ReadU16(c.S2 + 6u);
        c.RA = 2149286892u;
        SoTN_main.SetGeomOffset(c, m);
        c.S4 = 2149056512u;
        c.S4 += 8024u;
        c.V0 = (uint)(short)ram.ReadU16(c.S2 + 6u);
        c.S0 = ram.ReadU32(c.S2 + 124u);
        if (c.S0 == 0u) { c.S3 = c.V0 + 8u; }
        else { c.S3 = c.V0 + 8u;
        c.S1 = c.SP + 40u;
        do { Interrupts.Poll(c, m);
        // Only records whose byte 43 is 8 are transformed. A translation (0, linked halfword 22,
        // 512) and a rotation (0, linked halfword 20, 384) are built on the stack and loaded
        // before the vertices are projected.
        c.V1 = ram.ReadU8(c.S0 + 43u);
        c.V0 = 8u;
        if (c.V1 != c.V0) { c.A0 = c.S1; }
        else { c.A0 = c.S1;
        ram.WriteU32(c.SP + 24u, 0u);
        c.V0 = ram.ReadU32(c.S0);
        c.A1 = c.SP + 24u;
        c.V1 = (uint)(short)ram.ReadU16(c.V0 + 22u);
        c.V0 = 512u;
        ram.WriteU32(c.SP + 32u, c.V0);
        ram.WriteU32(c.SP + 28u, c.V1);
        c.RA = 2149286972u;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 2149286980u;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = c.SP + 16u;
        ram.WriteU16(c.SP + 16u, (ushort)0);
        c.V0 = ram.ReadU32(c.S0);
        c.A1 = c.S1;
        c.V1 = ram.ReadU16(c.V0 + 20u);
        c.V0 = 384u;
        ram.WriteU16(c.SP + 20u, (ushort)c.V0);
        ram.WriteU16(c.SP + 18u, (ushort)c.V1);
        c.RA = 2149287016u;
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 2149287024u;
        SoTN_main.SetRotMatrix(c, m);
        // Six words, which are three vertices, go into Gte registers 0 to 5. Rtpt projects all
        // three at once, and registers 12 to 14 are stored at offsets 8, 20 and 32.
        var value = ram.ReadU32(c.S4);
        Gte.Write(0, value);
        var value2 = ram.ReadU32(c.S4 + 4u);
        Gte.Write(1, value2);
        var value3 = ram.ReadU32(c.S4 + 8u);
        Gte.Write(2, value3);
        var value4 = ram.ReadU32(c.S4 + 12u);
        Gte.Write(3, value4);
        var value5 = ram.ReadU32(c.S4 + 16u);
        Gte.Write(4, value5);
        var value6 = ram.ReadU32(c.S4 + 20u);
        Gte.Write(5, value6);
        Gte.Rtpt(12, false);
        var value7 = Gte.Read(12);
        ram.WriteU32(c.S0 + 8u, value7);
        var value8 = Gte.Read(13);
        ram.WriteU32(c.S0 + 20u, value8);
        var value9 = Gte.Read(14);
        ram.WriteU32(c.S0 + 32u, value9);
        // A fourth vertex at S4+24 is projected alone with Rtps, and its result from register 14
        // goes to offset 44.
        c.V0 = c.S4 + 24u;
        var value10 = ram.ReadU32(c.V0);
        Gte.Write(0, value10);
        var value11 = ram.ReadU32(c.V0 + 4u);
        Gte.Write(1, value11);
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 44u;
        var value12 = Gte.Read(14);
        ram.WriteU32(c.V0, value12);
        Gte.Avsz4();
        c.T4 = Gte.Read(19);
        c.T4 = (uint)((int)c.T4 >> 2);
        ram.WriteU32(c.S5, c.T4);
        c.V0 = (uint)((int)c.S5 < 129 ? 1 : 0);
        if (c.V0 == 0u) {
        c.V0 = ram.ReadU16(c.S2 + 36u);
        c.V0 = c.V0 - 1u; }
        else { c.V0 = ram.ReadU16(c.S2 + 36u);
        c.V0 = c.V0 + 1u; }
        ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
        // The upper halfwords of the words at 32 and 44 are capped at S3. For example, with S3=120
        // a value of 130 becomes 120, while 100 stays. Halfword 50 becomes 55.
        c.V0 = (uint)(short)ram.ReadU16(c.S0 + 34u);
        c.V0 = (uint)((int)c.S3 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0u) { ram.WriteU16(c.S0 + 34u, (ushort)c.S3); }
        c.V0 = (uint)(short)ram.ReadU16(c.S0 + 46u);
        c.V0 = (uint)((int)c.S3 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0u) { c.V0 = 55u; }
        else { c.V0 = 55u;
        ram.WriteU16(c.S0 + 46u, (ushort)c.S3); }
        ram.WriteU16(c.S0 + 50u, (ushort)c.V0); }
        c.S0 = ram.ReadU32(c.S0); }
        while (c.S0 != 0u);
        c.S0 = ram.ReadU32(c.S2 + 124u); }
        if (c.S0 != 0u) {
        do { Interrupts.Poll(c, m);
        // A second pass updates each record whose byte 43 is 8. The linked halfword 22 drops by 3
        // and halfword 20 grows by 48.
        c.V1 = ram.ReadU8(c.S0 + 43u);
        c.V0 = 8u;
        if (c.V1 == c.V0) {
        c.V1 = ram.ReadU32(c.S0);
        c.V0 = ram.ReadU16(c.V1 + 22u);
        c.V0 = c.V0 - 3u;
        ram.WriteU16(c.V1 + 22u, (ushort)c.V0);
        c.V1 = ram.ReadU32(c.S0);
        c.V0 = ram.ReadU16(c.V1 + 20u);
        c.V0 = c.V0 + 48u;
        ram.WriteU16(c.V1 + 20u, (ushort)c.V0);
        // Byte 4 fades by 1 on each pass. While it is nonzero it is copied into the other eleven
        // colour bytes. At zero, or for records without the value 8, UnkPolyFunc0_rare is called
        // on the record.
        c.V0 = ram.ReadU8(c.S0 + 4u);
        c.V0 = c.V0 + 255u;
        ram.WriteU8(c.S0 + 4u, (byte)c.V0);
        c.V1 = ram.ReadU8(c.S0 + 4u);
        if (c.V1 != 0u) {
        c.V0 = ram.ReadU8(c.S0 + 4u);
        c.A0 = ram.ReadU32(c.S0);
        ram.WriteU8(c.S0 + 6u, (byte)c.V1);
        ram.WriteU8(c.S0 + 5u, (byte)c.V1);
        ram.WriteU8(c.S0 + 42u, (byte)c.V0);
        ram.WriteU8(c.S0 + 41u, (byte)c.V0);
        ram.WriteU8(c.S0 + 40u, (byte)c.V0);
        ram.WriteU8(c.S0 + 30u, (byte)c.V0);
        ram.WriteU8(c.S0 + 29u, (byte)c.V0);
        ram.WriteU8(c.S0 + 28u, (byte)c.V0);
        ram.WriteU8(c.S0 + 18u, (byte)c.V0);
        ram.WriteU8(c.S0 + 17u, (byte)c.V0);
        ram.WriteU8(c.S0 + 16u, (byte)c.V0);
        // The linked halfword 34 is a delay. A nonzero value is only decremented at L4. At zero,
        // the frame number in halfword 32 advances, and once it reaches 14 the record goes to
        // UnkPolyFunc0_rare.
        c.V0 = (uint)(short)ram.ReadU16(c.A0 + 34u);
        if (c.V0 != 0u) { c.V1 = c.V0; goto L4; }
        else { c.V1 = c.V0;
        c.V0 = ram.ReadU16(c.A0 + 32u);
        c.V0 = c.V0 + 1u;
        ram.WriteU16(c.A0 + 32u, (ushort)c.V0);
        c.V0 = ram.ReadU32(c.S0);
        c.V1 = (uint)(short)ram.ReadU16(c.V0 + 32u);
        c.V0 = (uint)((int)c.V1 < 14 ? 1 : 0);
        if (c.V0 != 0u) { c.V0 = c.V1 << 2; goto L3; }
        c.V0 = c.V1 << 2; }
        }
        c.A0 = c.S0;
        c.RA = 2149287472u;
        UnkPolyFunc0_rare(c, m);
        continue;
        // The frame number times 4 indexes a pointer table at base+19800; frame 5, for example,
        // reads entry base+19820. Bytes at the pointer plus 16, 18, 20 and 22 are copied into
        // paired byte slots. The delay is then reset to 2, so each frame lasts three passes.
        L3:
        c.At = 2149187584u;
        c.At += c.V0;
        c.V0 = ram.ReadU32(c.At + 19800u);
        c.V0 = c.V0 + 16u;
        c.V1 = ram.ReadU8(c.V0);
        c.V0 = c.V0 + 2u;
        ram.WriteU8(c.S0 + 36u, (byte)c.V1);
        ram.WriteU8(c.S0 + 12u, (byte)c.V1);
        c.V1 = ram.ReadU8(c.V0);
        c.V0 = c.V0 + 2u;
        ram.WriteU8(c.S0 + 25u, (byte)c.V1);
        ram.WriteU8(c.S0 + 13u, (byte)c.V1);
        c.V1 = ram.ReadU8(c.V0);
        ram.WriteU8(c.S0 + 48u, (byte)c.V1);
        ram.WriteU8(c.S0 + 24u, (byte)c.V1);
        c.V0 = ram.ReadU8(c.V0 + 2u);
        c.V1 = ram.ReadU32(c.S0);
        ram.WriteU8(c.S0 + 49u, (byte)c.V0);
        ram.WriteU8(c.S0 + 37u, (byte)c.V0);
        c.V0 = 2u;
        ram.WriteU16(c.V1 + 34u, (ushort)c.V0);
        goto L5;
        // Here the delay is only counted down, and the frame stays the same.
        L4:
        c.V0 = c.V1 - 1u;
        ram.WriteU16(c.A0 + 34u, (ushort)c.V0); }
        L5:
        c.S0 = ram.ReadU32(c.S0);
        } while (c.S0 != 0u);
        }
        // Every saved register is restored from the 112-byte frame before returning.
        L6:
        c.RA = ram.ReadU32(c.SP + 104u);
        c.S5 = ram.ReadU32(c.SP + 100u);
        c.S4 = ram.ReadU32(c.SP + 96u);
        c.S3 = ram.ReadU32(c.SP + 92u);
        c.S2 = ram.ReadU32(c.SP + 88u);
        c.S1 = ram.ReadU32(c.SP + 84u);
        c.S0 = ram.ReadU32(c.SP + 80u);
        c.SP += 112u;
    }
}
