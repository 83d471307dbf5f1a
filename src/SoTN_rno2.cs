/*
 * Six routines that update objects in a game's memory, driven through a CPU register context
 * (`CpuContext`) and a memory object (`PSMemory`). Five of them take an object pointer in A0 and
 * branch on the halfword at +0x2C as a step number. They share helpers to set up an object,
 * allocate a new object from the range 0x8007D858..0x8007EFD8, and destroy the object. Several
 * fetch a slot index from the function pointer stored at 0x8003C7B8, where -1 means no slot. They
 * turn that index into a 0x34-byte record at 0x80086FEC and then write into that record and into
 * the structures linked from it. Stack space, saved registers and RA are handled by hand around
 * every nested call, so the save and restore code must stay paired.
 */
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_rno2 {
    /// <summary>
    /// Drives a falling piece with three steps. Step 0 sets it up, then falls straight into the
    /// update code in the same call. Step 1 moves it and tests a probe. When the probe reports a
    /// hit, it may spawn one object and then destroys itself. The 0x100 flag variant only sets
    /// fields once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityBreakableDebris(CpuContext c, IMemory m) {
        // The cast gives access to the typed `ReadU`/`WriteU` accessors. An `IMemory` of another
        // type throws `InvalidCastException` here.
        PSMemory a = (PSMemory)m;
        // Reserves 0x48 stack bytes and saves S1, RA and S0 there. Every exit path reaches
        // `skip_2`, which restores them and releases the frame.
        c.SP -= 0x48u;
        a.WriteU32(c.SP + 0x3Cu, c.S1);
        // S1 keeps the object pointer across all nested calls, because A0 is reused for arguments.
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x40u, c.RA);
        a.WriteU32(c.SP + 0x38u, c.S0);
        // Step 0 falls into setup, step 1 jumps to the update at `skip_0`, and any other value
        // returns at once.
        c.V1 = a.ReadU16(c.S1 + 0x2Cu);
        if (c.V1 == 0x0000u) {
            c.V0 = 0x1u;
        }
        else {
            c.V0 = 0x1u;
            if (c.V1 != c.V0) {
                goto skip_2;
            }
            goto skip_0;
        }
        c.V0 = a.ReadU16(c.S1 + 0x30u);
        c.V0 &= 0x100u;
        // With bit 0x100 of +0x30 set, the object is set up from address 0x80180880 and +0x2C is
        // written as 0x100. Later calls then hit the any-other-value return, so this variant never
        // moves or self-destroys here.
        if (c.V0 != 0x0000u) {
            c.A0 = 0x80180000u;
            c.A0 += 0x880u;
            c.RA = 0x801B26BCu;
            RNO2_InitializeEntity(c, m);
            // The ushort cast stores only 0x8009.
            c.V0 = 0xFFFF8009u;
            a.WriteU16(c.S1 + 0x54, (ushort)(c.V0 >> 0));
            c.V0 = 0x5Bu;
            a.WriteU16(c.S1 + 0x5A, (ushort)(c.V0 >> 0));
            c.V0 = 0x226u;
            a.WriteU16(c.S1 + 0x16, (ushort)(c.V0 >> 0));
            c.V0 = 0x15u;
            a.WriteU16(c.S1 + 0x56, (ushort)(c.V0 >> 0));
            c.V0 = 0x6Au;
            a.WriteU16(c.S1 + 0x24, (ushort)(c.V0 >> 0));
            c.V0 = 0x100u;
            a.WriteU16(c.S1 + 0x2C, (ushort)(c.V0 >> 0));
            goto skip_2;
        }
        c.A0 = 0x80180000u;
        c.A0 += 0x868u;
        c.RA = 0x801B2700u;
        RNO2_InitializeEntity(c, m);
        // Asks the routine at 0x8003C7B8 for a slot, with A0=4 and A1=2. The low 16 bits of V0 are
        // sign-extended into A1. A result of -1 skips everything and destroys the object at
        // `skip_1`.
        c.A0 = 0x4u;
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x3848u);
        c.A1 = 0x2u;
        c.RA = 0x801B2718u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A1 == c.V0) {
            c.V0 = c.A1 << 1;
            goto skip_1;
        }
        // Multiplies the index by 0x34 as ((2i+i)<<2 + i)<<2. For example, i=3 gives 156 = 0x9C,
        // so the record is at 0x80087088.
        c.V0 = c.A1 << 1;
        c.V0 += c.A1;
        c.V0 <<= 2;
        c.V0 += c.A1;
        c.V0 <<= 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FECu;
        c.S0 = c.V0 + c.V1;
        c.A0 = c.S0;
        c.V0 = a.ReadU32(c.S1 + 0x34);
        c.V1 = 0x800000u;
        // +0x64 keeps the slot index and +0x7C the record address. The update path at `skip_0`
        // relies on +0x7C, and bit 0x800000 is OR'd into +0x34.
        a.WriteU32(c.S1 + 0x64, c.A1);
        a.WriteU32(c.S1 + 0x7C, c.S0);
        c.V0 |= c.V1;
        a.WriteU32(c.S1 + 0x34, c.V0);
        c.RA = 0x801B2768u;
        RNO2_UnkPolyFunc2(c, m);
        c.V0 = 0x16u;
        a.WriteU16(c.S0 + 0x1A, (ushort)(c.V0 >> 0));
        c.V0 = 0x22Au;
        a.WriteU16(c.S0 + 0xE, (ushort)(c.V0 >> 0));
        c.V0 = 0x98u;
        a.WriteU8(c.S0 + 0x24, (byte)c.V0);
        a.WriteU8(c.S0 + 0xC, (byte)c.V0);
        c.V0 = 0xA7u;
        a.WriteU8(c.S0 + 0x30, (byte)c.V0);
        a.WriteU8(c.S0 + 0x18, (byte)c.V0);
        // The parameter at +0x30 gives byte pairs (p<<4)-0x7C and that value plus 0xF. For p=8
        // this is 4 and 0x13. For p=0 the low bytes are 0x84 and 0x93.
        c.V0 = a.ReadU16(c.S1 + 0x30u);
        c.V0 <<= 0x4;
        c.V0 -= 0x7Cu;
        c.V1 = c.V0 + 0xFu;
        a.WriteU8(c.S0 + 0x19, (byte)(c.V1 >> 0));
        a.WriteU8(c.S0 + 0xD, (byte)(c.V1 >> 0));
        // The word at the record's offset 0 points to a second structure. It receives the object's
        // +0x2 and +0x6, which the update step copies there again on every call.
        c.V1 = a.ReadU32(c.S0 + 0x0);
        a.WriteU8(c.S0 + 0x31, (byte)(c.V0 >> 0));
        a.WriteU8(c.S0 + 0x25, (byte)(c.V0 >> 0));
        c.V0 = a.ReadU16(c.S1 + 0x2u);
        a.WriteU16(c.V1 + 0x14, (ushort)(c.V0 >> 0));
        c.V1 = a.ReadU32(c.S0 + 0x0);
        c.V0 = a.ReadU16(c.S1 + 0x6u);
        a.WriteU16(c.V1 + 0xA, (ushort)(c.V0 >> 0));
        c.V0 = a.ReadU32(c.S0 + 0x0);
        c.V1 = 0x10u;
        a.WriteU16(c.V0 + 0x1C, (ushort)(c.V1 >> 0));
        c.V0 = a.ReadU32(c.S0 + 0x0);
        a.WriteU16(c.V0 + 0x1E, (ushort)(c.V1 >> 0));
        c.V1 = a.ReadU32(c.S0 + 0x0);
        c.V0 = 0x80u;
        a.WriteU8(c.V1 + 0x2A, (byte)(c.V0 >> 0));
        c.V1 = a.ReadU16(c.S1 + 0x24u);
        c.V0 = 0x2u;
        a.WriteU16(c.S0 + 0x32, (ushort)(c.V0 >> 0));
        a.WriteU16(c.S0 + 0x26, (ushort)(c.V1 >> 0));
        // The first random value gives ((r&7)<<12)+0x8000, a range of 0x8000..0xF000, stored at
        // +0x8. It is negated when +0x14 is zero. For r&7=5 the value is 0xD000, or -0xD000.
        c.RA = 0x801B280Cu;
        Random_rno2(c, m);
        c.V0 &= 0x7u;
        c.V0 <<= 0xC;
        c.S0 = 0x8000u;
        c.V1 = a.ReadU16(c.S1 + 0x14u);
        c.V0 += c.S0;
        if (c.V1 != 0x0000u) {
            a.WriteU32(c.S1 + 0x8, c.V0);
        }
        else {
            a.WriteU32(c.S1 + 0x8, c.V0);
            c.V0 = 0x0u - c.V0;
            a.WriteU32(c.S1 + 0x8, c.V0);
        }
        c.RA = 0x801B2838u;
        // The second random value gives ((r&7)<<12)-0x8000, a range of -0x8000..-0x1000, stored at
        // +0xC. For r&7=5 this is -0x3000.
        Random_rno2(c, m);
        c.V0 &= 0x7u;
        c.V0 <<= 0xC;
        c.V0 -= c.S0;
        a.WriteU32(c.S1 + 0xC, c.V0);
        //  Jump target
        skip_0:
        c.RA = 0x801B2850u;
        // Update: after the helper call, +0xC grows by 0x2000 on each call. For example, -0x3000
        // becomes -0x1000 and then 0x1000.
        func_801BA4BC(c, m);
        c.V0 = a.ReadU32(c.S1 + 0xC);
        // Reloads the record from +0x7C, because on the step 1 path S0 was never set in this call.
        c.S0 = a.ReadU32(c.S1 + 0x7C);
        c.V0 += 0x2000u;
        a.WriteU32(c.S1 + 0xC, c.V0);
        c.V1 = a.ReadU32(c.S0 + 0x0);
        c.V0 = a.ReadU16(c.S1 + 0x2u);
        a.WriteU16(c.V1 + 0x14, (ushort)(c.V0 >> 0));
        c.V1 = a.ReadU32(c.S0 + 0x0);
        c.V0 = a.ReadU16(c.S1 + 0x6u);
        a.WriteU16(c.V1 + 0xA, (ushort)(c.V0 >> 0));
        // Offset +0x1A of the linked structure moves by +0x10 per call when +0x14 is nonzero, and
        // by -0x10 otherwise.
        c.V0 = a.ReadU16(c.S1 + 0x14u);
        if (c.V0 != 0x0000u) {
            c.V1 = a.ReadU32(c.S0 + 0x0);
            c.V0 = a.ReadU16(c.V1 + 0x1Au);
            c.V0 += 0x10u;
        }
        else {
            c.V1 = a.ReadU32(c.S0 + 0x0);
            c.V0 = a.ReadU16(c.V1 + 0x1Au);
            c.V0 -= 0x10u;
        }
        a.WriteU16(c.V1 + 0x1A, (ushort)(c.V0 >> 0));
        c.A0 = c.S0;
        c.RA = 0x801B28C4u;
        RNO2_UnkPrimHelper(c, m);
        // Probes through the pointer at 0x8003C7BC with the signed x and with (+0x6 + 8) truncated
        // to a signed 16-bit value. The results go to the stack buffer at SP+0x10. For example,
        // y=0xFFFC gives A1=4. Only bit 0 of the first result word is tested.
        c.A2 = c.SP + 0x10u;
        c.A3 = 0x0u;
        c.A1 = a.ReadU16(c.S1 + 0x6u);
        c.A0 = (uint)(short)(a.ReadU16(c.S1 + 0x2u));
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x3844u);
        c.A1 += 0x8u;
        c.A1 <<= 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801B28ECu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 0x10u);
        c.V0 &= 0x1u;
        if (c.V0 == 0x0000u) {
            goto skip_2;
        }
        // On a hit, calls the pointer at 0x8003C7DC with A0=0x691.
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x691u;
        c.RA = 0x801B2914u;
        Dispatcher.Call(c, m, c.V0);
        // If no object is free (V0 is zero), nothing is spawned, but the object is still destroyed
        // below.
        c.A0 = 0x80080000u;
        c.A0 -= 0x27A8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801B2924u;
        RNO2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 != 0x0000u) {
            c.A0 = 0x2u;
            c.A1 = c.S0;
            c.RA = 0x801B2938u;
            RNO2_CreateEntityFromCurrentEntity(c, m);
            // Clears +0x30 of the spawned object after it is copied from this one.
            a.WriteU16(c.S0 + 0x30, (ushort)(0x0u >> 0));
        }
        else {
            c.A0 = 0x2u;
        }
        //  Jump target
        skip_1:
        c.A0 = c.S1;
        // Reached both after a probe hit and when no slot index was available.
        c.RA = 0x801B2944u;
        DestroyEntity_rno2(c, m);
        //  Jump target
        skip_2:
        c.RA = a.ReadU32(c.SP + 0x40u);
        // Restores the saved registers in the same layout the prologue used.
        c.S1 = a.ReadU32(c.SP + 0x3Cu);
        c.S0 = a.ReadU32(c.SP + 0x38u);
        c.SP += 0x48;
    }

    /// <summary>
    /// Runs once per object. It takes a slot, then lays out every structure in the chain linked
    /// from that slot's record as a grid of rectangles, eight per row. If no slot is available, it
    /// destroys the object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B295C(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x20u;
        a.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x1Cu, c.RA);
        a.WriteU32(c.SP + 0x18u, c.S2);
        a.WriteU32(c.SP + 0x14u, c.S1);
        // The top edge base is 0x30 when +0x30 is zero and -0x80 otherwise. The left edge base in
        // S2 is always 0.
        c.V0 = a.ReadU16(c.S0 + 0x30u);
        if (c.V0 == 0x0000u) {
            c.S2 = 0x0u;
            c.S1 = 0x30u;
        }
        else {
            c.S2 = 0x0u;
            c.S1 = 0xFFFFFF80u;
        }
        // Any nonzero +0x2C returns. The step is set to 1 before the slot request, so a second
        // call does nothing even after a failure.
        c.V0 = a.ReadU16(c.S0 + 0x2Cu);
        if (c.V0 != 0x0000u) {
            goto skip_4;
        }
        c.V0 = a.ReadU16(c.S0 + 0x2Cu);
        c.V1 = a.ReadU16(c.S0 + 0x30u);
        c.V0 += 0x1u;
        // The request passes A1=0x20 when +0x30 is nonzero and 8 otherwise.
        if (c.V1 != 0x0000u) {
            a.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 >> 0));
            c.A0 = 0x4u;
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x20u;
        }
        else {
            a.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 >> 0));
            c.A0 = 0x4u;
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x8u;
        }
        c.RA = 0x801B29E0u;
        Dispatcher.Call(c, m, c.V0);
        // The sign-extended index is stored at +0x64 and then read back for the -1 test.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        a.WriteU32(c.S0 + 0x64, c.V0);
        c.V1 = a.ReadU32(c.S0 + 0x64);
        c.V0 = 0xFFFFFFFFu;
        if (c.V1 != c.V0) {
            c.V0 = 0x04800000u;
        }
        else {
            c.V0 = 0x04800000u;
            c.A0 = c.S0;
            c.RA = 0x801B2A04u;
            DestroyEntity_rno2(c, m);
            goto skip_4;
        }
        // Overwrites +0x34 entirely with 0x04800000, so no earlier bits are kept.
        a.WriteU32(c.S0 + 0x34, c.V0);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FECu;
        c.A2 = c.V0 + c.V1;
        // A2 walks the chain: each structure's word at +0 points to the next, and zero ends the
        // loop.
        if (c.A2 != 0x0000u) {
            c.A3 = 0x0u;
            c.T2 = 0x80u;
            c.T1 = 0xC8u;
            c.T0 = 0x68u;
            while (true) {
                Interrupts.Poll(c, m);
                // For element n, the column is n&7 and the row is n>>3. The left edge is
                // column*0x40, the right edge is left+0x48, and the top is base+100*row. For
                // example, n=9 with base 0x30 gives left 0x40, right 0x88, top 0x94.
                c.A0 = c.A3 & 0x7u;
                c.A0 <<= 0x6;
                c.A0 = c.S2 + c.A0;
                c.A1 = c.A0 + 0x48u;
                c.V0 = (uint)((int)c.A3 >> 3);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 3;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 = c.S1 + c.V1;
                a.WriteU16(c.A2 + 0xA, (ushort)(c.V1 >> 0));
                a.WriteU16(c.A2 + 0x16, (ushort)(c.V1 >> 0));
                c.V1 = a.ReadU16(c.A2 + 0xA);
                c.V0 = 0xFu;
                a.WriteU16(c.A2 + 0x1A, (ushort)(c.V0 >> 0));
                c.V0 = 0x36u;
                a.WriteU16(c.A2 + 0xE, (ushort)(c.V0 >> 0));
                c.V0 = 0x1Eu;
                a.WriteU8(c.A2 + 0x18, (byte)(c.T2 >> 0));
                a.WriteU8(c.A2 + 0x25, (byte)(0x0u >> 0));
                a.WriteU8(c.A2 + 0xC, (byte)(c.T1 >> 0));
                a.WriteU8(c.A2 + 0x31, (byte)(0x0u >> 0));
                a.WriteU8(c.A2 + 0x30, (byte)(c.T2 >> 0));
                a.WriteU8(c.A2 + 0xD, (byte)(c.T0 >> 0));
                a.WriteU8(c.A2 + 0x24, (byte)(c.T1 >> 0));
                a.WriteU8(c.A2 + 0x19, (byte)(c.T0 >> 0));
                a.WriteU16(c.A2 + 0x20, (ushort)(c.A0 >> 0));
                a.WriteU16(c.A2 + 0x8, (ushort)(c.A0 >> 0));
                a.WriteU16(c.A2 + 0x2C, (ushort)(c.A1 >> 0));
                a.WriteU16(c.A2 + 0x14, (ushort)(c.A1 >> 0));
                a.WriteU16(c.A2 + 0x26, (ushort)(c.V0 >> 0));
                a.WriteU16(c.A2 + 0x32, (ushort)(0x0u >> 0));
                // The bottom edge is top+0x6C, which is 0x100 for the n=9 example. V1 was re-read
                // as a 16-bit value from +0xA.
                c.V1 += 0x6Cu;
                a.WriteU16(c.A2 + 0x22, (ushort)(c.V1 >> 0));
                a.WriteU16(c.A2 + 0x2E, (ushort)(c.V1 >> 0));
                c.A2 = a.ReadU32(c.A2 + 0x0);
                if (c.A2 == 0x0000u) {
                    break;
                }
                c.A3++;
            }
            c.A3++;
        }
        else {
            c.A3 = 0x0u;
        }
        //  Jump target
        skip_4:
        c.RA = a.ReadU32(c.SP + 0x1Cu);
        c.S2 = a.ReadU32(c.SP + 0x18u);
        c.S1 = a.ReadU32(c.SP + 0x14u);
        c.S0 = a.ReadU32(c.SP + 0x10u);
        c.SP += 0x20;
    }

    /// <summary>
    /// Steps through three states, then always advances a two-call frame counter that picks a value
    /// from the table at 0x80180B74 into +0x16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2B00(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x18u;
        a.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x14u, c.RA);
        // Step 0 sets up, step 1 waits for a position test, step 2 runs the countdown at `skip_5`,
        // and anything else goes straight to `skip_6`.
        c.V1 = a.ReadU16(c.S0 + 0x2Cu);
        c.V0 = 0x1u;
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        }
        else {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0x0000u) {
                if (c.V1 != 0x0000u) {
                    goto skip_6;
                }
            }
            else {
                c.V0 = 0x2u;
                if (c.V1 != c.V0) {
                    goto skip_6;
                }
                goto skip_5;
            }
            // Setup also seeds the frame counter +0x7C=2 and the countdown +0x80=0x10, then jumps
            // to `skip_6`, so the frame counter is decremented in this same call.
            c.A0 = 0x80180000u;
            c.A0 += 0x8A4u;
            c.RA = 0x801B2B5Cu;
            RNO2_InitializeEntity(c, m);
            c.V0 = 0xFFFF8002u;
            a.WriteU16(c.S0 + 0x54, (ushort)(c.V0 >> 0));
            c.V0 = 0x3u;
            a.WriteU16(c.S0 + 0x56, (ushort)(c.V0 >> 0));
            c.V0 = 0x2u;
            a.WriteU16(c.S0 + 0x7C, (ushort)(c.V0 >> 0));
            c.V0 = 0x10u;
            a.WriteU16(c.S0 + 0x80, (ushort)(c.V0 >> 0));
            c.V0 = 0x80u;
            a.WriteU16(c.S0 + 0x24, (ushort)(c.V0 >> 0));
            c.V0 = 0x70u;
            a.WriteU8(c.S0 + 0x18, (byte)(c.V0 >> 0));
            goto skip_6;
        }
        // Step 1 stays put while the signed halfword at 0x80073092 is below 0x304.
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)(a.ReadU16(c.V0 + 0x3092u));
        c.V0 = (int)c.V0 < 0x304 ? 1u : 0u;
        if (c.V0 != 0x0000u) {
            goto skip_6;
        }
        // Takes the absolute 16-bit difference between +0x2 and the halfword at 0x800733DA. For
        // example, 0x100 and 0x140 give 0x40, which is below 0x80, so the step advances to 2.
        c.V0 = a.ReadU16(c.S0 + 0x2u);
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU16(c.V1 + 0x33DAu);
        c.V0 -= c.V1;
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = 0x0u - c.V0;
        }
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 0x80 ? 1u : 0u;
        if (c.V0 == 0x0000u) {
            goto skip_6;
        }
        c.V0 = a.ReadU16(c.S0 + 0x2Cu);
        c.V0 += 0x1u;
        a.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 >> 0));
        goto skip_6;
        //  Jump target
        skip_5:
        c.V0 = a.ReadU16(c.S0 + 0x80u);
        c.V0 -= 0x1u;
        a.WriteU16(c.S0 + 0x80, (ushort)(c.V0 >> 0));
        c.V0 <<= 16;
        if (c.V0 != 0x0000u) {
            c.T1 = 0x0u;
        }
        else {
            c.T1 = 0x0u;
            c.T2 = 0x80070000u;
            c.T2 -= 0x2C34u;
            c.T0 = 0x80180000u;
            c.T0 += 0xB84u;
            // Seven passes. T0 reads successive words from 0x80180B84, and each word w selects the
            // 16-entry block starting at entry w*16 of the halfword array at 0x8006D3CC.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.T0 + 0x0);
                c.A2 = 0x1u;
                c.A3 = c.V0 << 4;
                c.V0 = c.A3 + c.A2;
                // Entries 1..15 of the block are updated, and entry 0 is skipped.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 <<= 1;
                    c.A1 = c.V0 + c.T2;
                    c.A0 = a.ReadU16(c.A1 + 0x0);
                    // Adds 1 to the low 5-bit field, capped at 0x1F, and keeps bits 5..15. For
                    // example, 0x7C1E becomes 0x7C1F, and 0x7C1F stays 0x7C1F.
                    c.V0 = c.A0 & 0x1Fu;
                    c.V1 = c.V0 + 0x1u;
                    c.V0 = c.V1 < 0x20u ? 1u : 0u;
                    if (c.V0 != 0x0000u) {
                        c.A2++;
                    }
                    else {
                        c.A2++;
                        c.V1 = 0x1Fu;
                    }
                    c.V0 = c.A0 & 0xFFE0u;
                    c.V0 = c.V1 + c.V0;
                    a.WriteU16(c.A1 + 0x0, (ushort)(c.V0 >> 0));
                    c.V0 = (int)c.A2 < 0x10 ? 1u : 0u;
                    if (c.V0 == 0x0000u) {
                        break;
                    }
                    c.V0 = c.A3 + c.A2;
                }
                c.V0 = c.A3 + c.A2;
                c.T1++;
                c.V0 = (int)c.T1 < 0x7 ? 1u : 0u;
                if (c.V0 == 0x0000u) {
                    break;
                }
                c.T0 += 0x4u;
            }
            c.T0 += 0x4u;
            // Passes the updated array to `LoadClut` with 0x200 and 0xF4, then resets the
            // countdown.
            c.A0 = 0x80070000u;
            c.A0 -= 0x2C34u;
            c.A1 = 0x200u;
            c.A2 = 0xF4u;
            c.RA = 0x801B2C98u;
            SoTN_main.LoadClut(c, m);
            c.V0 = 0x10u;
            a.WriteU16(c.S0 + 0x80, (ushort)(c.V0 >> 0));
        }
        //  Jump target
        skip_6:
        c.V0 = a.ReadU16(c.S0 + 0x7Cu);
        c.V0 -= 0x1u;
        a.WriteU16(c.S0 + 0x7C, (ushort)(c.V0 >> 0));
        c.V0 <<= 16;
        if (c.V0 != 0x0000u) {
            c.V1 = 0x2u;
        }
        else {
            c.V1 = 0x2u;
            c.V0 = a.ReadU16(c.S0 + 0x7Eu);
            a.WriteU16(c.S0 + 0x7C, (ushort)(c.V1 >> 0));
            c.V0 += 0x1u;
            a.WriteU16(c.S0 + 0x7E, (ushort)(c.V0 >> 0));
        }
        // Frame indexes 7 and above wrap to 0, so +0x16 cycles through the seven halfwords at
        // 0x80180B74.
        c.V0 = (uint)(short)(a.ReadU16(c.S0 + 0x7Eu));
        c.V0 = (int)c.V0 < 0x7 ? 1u : 0u;
        if (c.V0 == 0x0000u) {
            a.WriteU16(c.S0 + 0x7E, (ushort)(0x0u >> 0));
        }
        c.V0 = (uint)(short)(a.ReadU16(c.S0 + 0x7Eu));
        c.V0 <<= 1;
        c.At = 0x80180000u;
        c.At += c.V0;
        c.V0 = a.ReadU16(c.At + 0xB74);
        a.WriteU16(c.S0 + 0x16, (ushort)(c.V0 >> 0));
        c.RA = a.ReadU32(c.SP + 0x14u);
        c.S0 = a.ReadU32(c.SP + 0x10u);
        c.SP += 0x18;
    }

    /// <summary>
    /// On step 0 only, sets the object up from 0x801808A4 and writes three fields. It never
    /// advances +0x2C, so the setup repeats until something else changes the step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2D18(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x18u;
        a.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x14u, c.RA);
        c.V0 = a.ReadU16(c.S0 + 0x2Cu);
        if (c.V0 == 0x0000u) {
            c.A0 = 0x80180000u;
            c.A0 += 0x8A4u;
            c.RA = 0x801B2D48u;
            RNO2_InitializeEntity(c, m);
            c.V0 = 0xFFFF8002u;
            a.WriteU16(c.S0 + 0x54, (ushort)(c.V0 >> 0));
            c.V0 = 0x1u;
            a.WriteU16(c.S0 + 0x56, (ushort)(c.V0 >> 0));
            c.V0 = 0xA0u;
            a.WriteU16(c.S0 + 0x24, (ushort)(c.V0 >> 0));
        }
        c.RA = a.ReadU32(c.SP + 0x14u);
        c.S0 = a.ReadU32(c.SP + 0x10u);
        c.SP += 0x18;
    }

    /// <summary>
    /// Uses no stack frame. It reads the object pointer from the word at 0x8006C3B8 rather than
    /// from A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2D74(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V1 = 0x80070000u;
        c.V1 = a.ReadU32(c.V1 - 0x3C48u);
        c.V0 = a.ReadU16(c.V1 + 0x2Cu);
        // Raises that object's +0x2C from 0 to 1. Any other value is left as it is.
        if (c.V0 != 0x0000u) {
            c.A0 = 0x20u;
        }
        else {
            c.A0 = 0x20u;
            c.V0 = a.ReadU16(c.V1 + 0x2Cu);
            c.V0 += 0x1u;
            a.WriteU16(c.V1 + 0x2C, (ushort)(c.V0 >> 0));
        }
        // Writes the same three bytes, 0x20, 0x18 and 0x28, to 0x8003CB25..0x8003CB27 and to
        // 0x80054319..0x8005431B.
        c.V1 = 0x18u;
        c.V0 = 0x28u;
        c.At = 0x80040000u;
        a.WriteU8(c.At - 0x34DBu, (byte)(c.A0 >> 0));
        c.At = 0x80040000u;
        a.WriteU8(c.At - 0x34DAu, (byte)(c.V1 >> 0));
        c.At = 0x80040000u;
        a.WriteU8(c.At - 0x34D9u, (byte)(c.V0 >> 0));
        c.At = 0x80050000u;
        a.WriteU8(c.At + 0x4319, (byte)(c.A0 >> 0));
        c.At = 0x80050000u;
        a.WriteU8(c.At + 0x431A, (byte)(c.V1 >> 0));
        c.At = 0x80050000u;
        a.WriteU8(c.At + 0x431B, (byte)(c.V0 >> 0));
    }

    /// <summary>
    /// Picks one of two animations from a flag derived from a table entry. On step 1 it spawns five
    /// scattered objects when that flag changes from 0 to 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2DE0(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x28u;
        a.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x24u, c.RA);
        a.WriteU32(c.SP + 0x20u, c.S4);
        a.WriteU32(c.SP + 0x1Cu, c.S3);
        a.WriteU32(c.SP + 0x18u, c.S2);
        a.WriteU32(c.SP + 0x10u, c.S0);
        // Reads the halfword at 0x800733FE + 188*(p+0x40), where p is +0x30. For p=0 this is
        // 0x800762FE. S4 becomes 0 only when that halfword equals 1.
        c.V0 = a.ReadU16(c.S1 + 0x30u);
        c.A0 = 0x1u;
        c.V0 += 0x40u;
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 4;
        c.V1 -= c.V0;
        c.V1 <<= 2;
        c.At = 0x80070000u;
        c.At += c.V1;
        c.V0 = a.ReadU16(c.At + 0x33FE);
        c.V1 = a.ReadU16(c.S1 + 0x2Cu);
        c.V0 ^= 0x1u;
        // Step 0 sets up, step 1 goes to the spawn test at `skip_7`, and other steps only animate.
        if (c.V1 == 0x0000u) {
            c.S4 = 0x0u < c.V0 ? 1u : 0u;
        }
        else {
            c.S4 = 0x0u < c.V0 ? 1u : 0u;
            if (c.V1 != c.A0) {
                goto skip_8;
            }
            goto skip_7;
        }
        c.A0 = 0x80180000u;
        c.A0 += 0x8A4u;
        c.RA = 0x801B2E5Cu;
        RNO2_InitializeEntity(c, m);
        c.V0 = 0xFFFF8002u;
        a.WriteU16(c.S1 + 0x54, (ushort)(c.V0 >> 0));
        c.V0 = 0x80u;
        a.WriteU16(c.S1 + 0x24, (ushort)(c.V0 >> 0));
        goto skip_8;
        //  Jump target
        skip_7:
        c.V0 = (uint)(short)(a.ReadU16(c.S1 + 0x7Cu));
        if (c.V0 != 0x0000u) {
            goto skip_8;
        }
        if (c.S4 == 0x0000u) {
            c.S2 = 0x0u;
            goto skip_9;
        }
        c.S2 = 0x0u;
        c.S3 = 0x80080000u;
        c.S3 -= 0x27A8u;
        a.WriteU16(c.S1 + 0x52, (ushort)(0x0u >> 0));
        a.WriteU16(c.S1 + 0x50, (ushort)(0x0u >> 0));
        c.A0 = c.S3;
        // Makes exactly five attempts. S2 counts attempts whether or not the allocation succeeded.
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = c.S3 + 0x1780u;
            c.RA = 0x801B2EA4u;
            RNO2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 != 0x0000u) {
                c.S2++;
                c.A0 = 0x6u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801B2EC0u;
                RNO2_CreateEntityFromEntity(c, m);
                c.RA = 0x801B2EC8u;
                SoTN_main.rand(c, m);
                // Offsets each spawned object's +0x2 and +0x6 by (rand&0xF)-8, a range of -8..+7,
                // and sets its +0x30 to 0x10.
                c.V1 = a.ReadU16(c.S0 + 0x2u);
                c.V0 &= 0xFu;
                c.V1 -= 0x8u;
                c.V1 += c.V0;
                a.WriteU16(c.S0 + 0x2, (ushort)(c.V1 >> 0));
                c.RA = 0x801B2EE0u;
                SoTN_main.rand(c, m);
                c.V1 = 0x10u;
                c.A0 = a.ReadU16(c.S0 + 0x6u);
                c.V0 &= 0xFu;
                a.WriteU16(c.S0 + 0x30, (ushort)(c.V1 >> 0));
                c.A0 -= 0x8u;
                c.A0 += c.V0;
                a.WriteU16(c.S0 + 0x6, (ushort)(c.A0 >> 0));
            }
            else {
                c.S2++;
            }
            c.V0 = (int)c.S2 < 0x5 ? 1u : 0u;
            if (c.V0 == 0x0000u) {
                break;
            }
            c.A0 = c.S3;
        }
        c.A0 = c.S3;
        //  Jump target
        skip_8:
        if (c.S4 != 0x0000u) {
            goto skip_10;
        }
        //  Jump target
        skip_9:
        c.A0 = 0x80180000u;
        c.A0 += 0xBA0u;
        goto skip_11;
        //  Jump target
        skip_10:
        c.A0 = 0x80180000u;
        c.A0 += 0xBACu;
        //  Jump target
        skip_11:
        c.A1 = c.S1;
        c.RA = 0x801B2F30u;
        RNO2_AnimateEntity(c, m);
        // Saves the current flag as the previous flag for the next call's edge test. This happens
        // in every step, including setup.
        a.WriteU16(c.S1 + 0x7C, (ushort)(c.S4 >> 0));
        c.RA = a.ReadU32(c.SP + 0x24u);
        c.S4 = a.ReadU32(c.SP + 0x20u);
        c.S3 = a.ReadU32(c.SP + 0x1Cu);
        c.S2 = a.ReadU32(c.SP + 0x18u);
        c.S1 = a.ReadU32(c.SP + 0x14u);
        c.S0 = a.ReadU32(c.SP + 0x10u);
        c.SP += 0x28;
    }
}
