/*
 * Three routines each take a record pointer in A0 and act on it according to a 16-bit step value
 * at offset 44 of that record. Registers live in the CpuContext c and all data in the memory m.
 * Each routine saves the registers it uses on the stack in m on entry and restores them on its way
 * out. Helpers receive arguments in A0 to A3 and return results in V0, and are called either
 * directly or through Dispatcher.Call with a code address. The routines read and write shared
 * global words and halfwords at fixed addresses, spawn further records, and drive record fields or
 * linked nodes once per call.
 */
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rbo8
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019943C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // Reserves 32 bytes; S1, RA and S0 are saved here and read back from the same slots at L1,
        // so every path leaves through L1.
        c.SP = c.SP - 32u;
        m.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        m.WriteU32(c.SP + 24, c.RA);
        m.WriteU32(c.SP + 16, c.S0);
        // Step 0 runs setup and then falls into L0, step 1 jumps straight to L0, and any other
        // step returns without doing anything.
        c.V1 = m.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                goto L1;
            }
            goto L0;
        }
        // A0 is an address 2736 past a fixed base and is passed to RBO8_InitializeEntity; RA is
        // set to the return address the callee sees.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2736;
        c.RA = 2149160064u;
        RBO8_InitializeEntity(c, m);
        // A nonzero halfword at offset 20 negates the halfword at offset 30 once; offset 20 is
        // then cleared so the negation is not repeated.
        c.V0 = m.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            c.V0 = m.ReadU16(c.S1 + 30);
            c.V0 = 0u - c.V0;
            m.WriteU16(c.S1 + 30, (ushort)(c.V0));
        }
        m.WriteU16(c.S1 + 20, (ushort)(0));
        c.RA = 2149160104u;
        Random_rbo8(c, m);
        c.V1 = m.ReadU16(c.S1 + 30);
        // The new value is old + 256 - 2*random; for example, old 0 with random 10 gives 236. S0
        // keeps it sign-extended from 16 bits for rsin and rcos, and offset 30 stores only the low
        // 16 bits.
        c.V0 = c.V0 << 1;
        c.V1 = c.V1 + 256;
        c.V1 = c.V1 - c.V0;
        c.S0 = c.V1 << 16;
        c.S0 = (uint)((int)(uint)c.S0 >> 16);
        c.A0 = c.S0;
        m.WriteU16(c.S1 + 30, (ushort)(c.V1));
        c.RA = 2149160140u;
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        // The sine result times 32 becomes the word at offset 8 and the cosine result times -32
        // the word at offset 12. A0 is set again from S0 before rcos because S0 is the register
        // that survives the call.
        c.V0 = c.V0 << 5;
        m.WriteU32(c.S1 + 8, c.V0);
        c.RA = 2149160156u;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 5;
        c.V0 = 0u - c.V0;
        m.WriteU32(c.S1 + 12, c.V0);
        c.V0 = 48u;
        // The byte at offset 24 is set to 48 before control falls into L0.
        m.WriteU8(c.S1 + 24, (byte)(c.V0));
        L0:
        c.RA = 2149160184u;
        // This is reached on every step-1 call and right after setup: it calls fixed code, then
        // decrements the halfword at offset 6, where 0 wraps to 65535 in the 16-bit store.
        Dispatcher.Call(c, m, 2149176676u);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3176;
        c.V0 = m.ReadU16(c.S1 + 6);
        c.A1 = c.S1;
        c.V0 = c.V0 - 1;
        m.WriteU16(c.S1 + 6, (ushort)(c.V0));
        c.RA = 2149160212u;
        // A0 points 3176 past the base and A1 is the record; a zero result in V0 sends the record
        // to DestroyEntity_rbo8.
        Dispatcher.Call(c, m, 2149176032u);
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
            c.RA = 2149160228u;
            DestroyEntity_rbo8(c, m);
        }
        L1:
        c.RA = m.ReadU32(c.SP + 24);
        c.S1 = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019953C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // Reserves 40 bytes and saves S0 to S3 and RA, which the L8 exit restores; the record
        // pointer is held in S2 for the cases before L8.
        c.SP = c.SP - 40u;
        m.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A0;
        m.WriteU32(c.SP + 32, c.RA);
        m.WriteU32(c.SP + 28, c.S3);
        m.WriteU32(c.SP + 20, c.S1);
        m.WriteU32(c.SP + 16, c.S0);
        c.V1 = m.ReadU16(c.S2 + 44);
        // Only steps 0 to 6 go through the table; step 7 or above goes straight to L8 and returns.
        c.V0 = c.V1 < 7 ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            // Reads the 32-bit entry at step*4 from a table of code addresses. An address that
            // matches a label here jumps to it; any other address is handed to Dispatcher.Call and
            // the method returns at once.
            c.V0 = c.V1 << 2;
            c.At = 2149122048u;
            c.At = c.At + c.V0;
            c.V0 = m.ReadU32(c.At + 20492);
            var piIndirectTarget = c.V0;
            if (piIndirectTarget <= 2149160800u)
            {
                if (piIndirectTarget <= 2149160548u)
                {
                    if (piIndirectTarget == 2149160324u) { goto L0; }
                    if (piIndirectTarget == 2149160404u) { goto L1; }
                    if (piIndirectTarget == 2149160548u) { goto L2; }
                }
                else
                {
                    if (piIndirectTarget == 2149160636u) { goto L3; }
                    if (piIndirectTarget == 2149160668u) { goto L4; }
                    if (piIndirectTarget == 2149160800u) { goto L5; }
                }
            }
            else if (piIndirectTarget <= 2149161848u)
            {
                if (piIndirectTarget == 2149161624u) { goto L9; }
                if (piIndirectTarget == 2149161820u) { goto L11; }
                if (piIndirectTarget == 2149161848u) { goto L12; }
            }
            else if (piIndirectTarget <= 2149162216u)
            {
                if (piIndirectTarget == 2149162132u) { goto L13; }
                if (piIndirectTarget == 2149162216u) { goto L14; }
            }
            else
            {
                if (piIndirectTarget == 2149162244u) { goto L15; }
                if (piIndirectTarget == 2149162340u) { goto L17; }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Setup case: initializes the record, creates another from it with A0 = 22, and sets
            // two global halfwords to 400 and 419 minus two other global halfwords, then falls
            // into L1's check.
            L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2604;
            c.RA = 2149160340u;
            RBO8_InitializeEntity(c, m);
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 28312;
            c.A0 = 22;
            c.RA = 2149160356u;
            RBO8_CreateEntityFromCurrentEntity(c, m);
            c.V1 = 2147942400u;
            c.V1 = m.ReadU16(c.V1 + 12430);
            c.V0 = 400;
            c.V0 = c.V0 - c.V1;
            c.V1 = 2147942400u;
            c.V1 = m.ReadU16(c.V1 + 12434);
            c.At = 2147942400u;
            m.WriteU16(c.At + 28314, (ushort)(c.V0));
            c.V0 = 419;
            c.V0 = c.V0 - c.V1;
            c.At = 2147942400u;
            m.WriteU16(c.At + 28318, (ushort)(c.V0));
            L1:
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 13274);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 12430);
            c.S1 = c.V0 + c.V1;
            c.V0 = (int)c.S1 < 257 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.V0 = 2149056512u;
                c.V0 = m.ReadU32(c.V0 + 5972);
                c.V0 = c.V0 | 1;
                c.At = 2149056512u;
                m.WriteU32(c.At + 5972, c.V0);
            }
            c.V0 = 2149056512u;
            c.V0 = m.ReadU32(c.V0 + 5972);
            c.V0 = c.V0 & 1;
            // With bit 0 clear the case returns and the step is left unchanged.
            if (c.V0 == 0)
            {
                c.A0 = 21u;
                goto L8;
            }
            // Stores 1 in the word at base+6072, calls a function pointer read from memory with A0
            // = 21 and A1 = 2, then writes 1 and 820 to two other globals and moves to the next
            // step.
            c.A0 = 21u;
            c.V0 = 2147745792u;
            c.V0 = m.ReadU32(c.V0 - 14272);
            c.S0 = 1u;
            c.At = 2149056512u;
            m.WriteU32(c.At + 6072, c.S0);
            c.A1 = 2u;
            c.RA = 2149160516u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = m.ReadU16(c.S2 + 44);
            c.V1 = 820u;
            c.At = 2148073472u;
            m.WriteU32(c.At + 31016, c.S0);
            c.At = 2148073472u;
            m.WriteU32(c.At + 30992, c.V1);
            c.V0 = c.V0 + 1;
            goto L7;
            L2:
            c.V0 = 2149056512u;
            c.V0 = m.ReadU32(c.V0 + 5972);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.A0 = 21u;
                goto L8;
            }
            c.A0 = 21u;
            c.V0 = 2147745792u;
            c.V0 = m.ReadU32(c.V0 - 14272);
            c.A1 = 1u;
            c.RA = 2149160592u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792u;
            c.V0 = m.ReadU32(c.V0 - 14372);
            c.A0 = 144u;
            c.RA = 2149160612u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = m.ReadU16(c.S2 + 44);
            c.V1 = 771u;
            c.At = 2148073472u;
            m.WriteU32(c.At + 30992, c.V1);
            c.V0 = c.V0 + 1;
            goto L7;
            L3:
            c.V0 = 2149056512u;
            c.V0 = m.ReadU32(c.V0 + 5972);
            c.V0 = c.V0 & 4;
            if (c.V0 != 0)
            {
                goto L6;
            }
            goto L8;
            L4:
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184;
            c.A1 = c.A0 + 6016u;
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 12430);
            c.V0 = 256;
            c.S1 = c.V0 - c.V1;
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 12434);
            c.V0 = 384;
            c.S3 = c.V0 - c.V1;
            c.RA = 2149160716u;
            RBO8_AllocEntity(c, m);
            c.S0 = c.V0;
            // When no record is returned nothing is created and the step stays unchanged.
            if (c.S0 == 0)
            {
                c.A0 = 35u;
                goto L8;
            }
            // The new record is built from this one with A0 = 35, then gets 5 at offset 48 and S1,
            // S3 at offsets 2 and 6. The word at base+6072 is cleared and 771 is stored before
            // advancing.
            c.A0 = 35u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149160740u;
            RBO8_CreateEntityFromEntity(c, m);
            c.V0 = 5u;
            m.WriteU16(c.S0 + 48, (ushort)(c.V0));
            c.V0 = 1u;
            m.WriteU16(c.S0 + 2, (ushort)(c.S1));
            m.WriteU16(c.S0 + 6, (ushort)(c.S3));
            c.At = 2148073472u;
            m.WriteU32(c.At + 31016, c.V0);
            c.V0 = m.ReadU16(c.S2 + 44);
            c.V1 = 771u;
            c.At = 2149056512u;
            m.WriteU32(c.At + 6072, 0u);
            c.At = 2148073472u;
            m.WriteU32(c.At + 30992, c.V1);
            c.V0 = c.V0 + 1;
            goto L7;
            L5:
            c.V0 = 2147745792u;
            c.V0 = m.ReadU32(c.V0 - 14344);
            c.RA = 2149160820u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0)
            {
                goto L8;
            }
            c.A0 = 2148073472u;
            c.A0 = m.ReadU32(c.A0 + 30992);
            c.V0 = 2147745792u;
            c.V0 = m.ReadU32(c.V0 - 14372);
            c.At = 2148073472u;
            m.WriteU32(c.At + 31016, 0u);
            c.RA = 2149160860u;
            Dispatcher.Call(c, m, c.V0);
            L6:
            c.V0 = m.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            L7:
            m.WriteU16(c.S2 + 44, (ushort)(c.V0));
        }
        L8:
        c.RA = m.ReadU32(c.SP + 32);
        c.S3 = m.ReadU32(c.SP + 28);
        c.S2 = m.ReadU32(c.SP + 24);
        c.S1 = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
        return;
        L9:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2664;
        c.RA = 2149161640u;
        RBO8_InitializeEntity(c, m);
        // Offset 86 becomes offset 48 plus 16. Offset 48 also picks the position: zero gives 503
        // and 65, nonzero gives 7 and 321, each minus a global halfword, stored at offsets 2 and
        // 6.
        c.V0 = m.ReadU16(c.S1 + 48);
        c.V1 = m.ReadU16(c.S1 + 48);
        c.V0 = c.V0 + 16;
        if (c.V1 == 0)
        {
            m.WriteU16(c.S1 + 86, (ushort)(c.V0));
        }
        else
        {
            m.WriteU16(c.S1 + 86, (ushort)(c.V0));
            c.V1 = 2147942400u;
            c.V1 = m.ReadU16(c.V1 + 12430);
            c.V0 = 7;
            c.V0 = c.V0 - c.V1;
            m.WriteU16(c.S1 + 2, (ushort)(c.V0));
            c.V1 = 2147942400u;
            c.V1 = m.ReadU16(c.V1 + 12434);
            c.V0 = 321;
            goto L10;
        }
        c.V1 = 2147942400u;
        c.V1 = m.ReadU16(c.V1 + 12430);
        c.V0 = 503;
        c.V0 = c.V0 - c.V1;
        m.WriteU16(c.S1 + 2, (ushort)(c.V0));
        c.V1 = 2147942400u;
        c.V1 = m.ReadU16(c.V1 + 12434);
        c.V0 = 65;
        L10:
        c.V0 = c.V0 - c.V1;
        m.WriteU16(c.S1 + 6, (ushort)(c.V0));
        // A2 is the starting halfword index: 319 when offset 48 is zero and 800 otherwise.
        c.V0 = m.ReadU16(c.S1 + 48);
        if (c.V0 == 0)
        {
            c.A2 = 319u;
        }
        else
        {
            c.A2 = 319u;
            c.A2 = 800;
        }
        // Copies four halfwords from base+6064 into the buffer whose address is the word at a
        // fixed global, at indices A2, A2-32, A2-64 and A2-96; 319 gives byte offsets 638, 574,
        // 510 and 446. The fourth write comes after the break, so all four are stored.
        c.A1 = 0u;
        c.A3 = 2149056512u;
        c.A3 = c.A3 + 6064u;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = c.A2 << 1;
        c.A2 = c.A2 - 32;
        c.A0 = m.ReadU16(c.A3);
        c.A3 = c.A3 + 2;
        c.V0 = 2147942400u;
        c.V0 = m.ReadU32(c.V0 + 12420);
        c.A1 = c.A1 + 1;
        c.V1 = c.V1 + c.V0;
        c.V0 = (int)c.A1 < 4 ? 1u : 0;
        if (c.V0 == 0)
        {
            break;
        }
        m.WriteU16(c.V1, (ushort)(c.A0));
        }
        m.WriteU16(c.V1, (ushort)(c.A0));
        // Offset 36 is set to 95 before falling into L11.
        c.V0 = 95;
        m.WriteU16(c.S1 + 36, (ushort)(c.V0));
        L11:
        c.V0 = 2149056512u;
        c.V0 = m.ReadU32(c.V0 + 6072);
        if (c.V0 != 0)
        {
            goto L16;
        }
        goto L18;
        L12:
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.V0 = m.ReadU32(c.S1 + 4);
        c.V1 = m.ReadU32(c.S1 + 12);
        c.A0 = (uint)(short)m.ReadU16(c.S1 + 2);
        c.V0 = c.V0 + c.V1;
        c.V1 = 32768u;
        m.WriteU32(c.S1 + 4, c.V0);
        c.V0 = m.ReadU32(c.S1 + 12);
        c.A1 = m.ReadU16(c.S1 + 6);
        c.V0 = c.V0 + c.V1;
        c.A1 = c.A1 + 32;
        c.A1 = c.A1 << 16;
        m.WriteU32(c.S1 + 12, c.V0);
        c.V0 = 2147745792u;
        c.V0 = m.ReadU32(c.V0 - 14404);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149161924u;
        Dispatcher.Call(c, m, c.V0);
        // A zero first word in the buffer returns at once; otherwise the halfword at SP+40 is
        // added to offset 6.
        c.V0 = m.ReadU32(c.SP + 16);
        if (c.V0 == 0)
        {
            goto L18;
        }
        c.V0 = m.ReadU32(c.S1 + 12);
        c.V1 = m.ReadU16(c.S1 + 6);
        c.A0 = m.ReadU16(c.SP + 40);
        // Offset 12 is negated and divided by 4 toward zero, adding 3 before the arithmetic shift
        // when negative: 10 becomes -10, then -7, then -2 rather than -3.
        c.V0 = 0u - c.V0;
        c.V1 = c.V1 + c.A0;
        m.WriteU16(c.S1 + 6, (ushort)(c.V1));
        if ((int)c.V0 >= 0)
        {
            m.WriteU32(c.S1 + 12, c.V0);
        }
        else
        {
            m.WriteU32(c.S1 + 12, c.V0);
            c.V0 = c.V0 + 3;
        }
        c.V1 = 2149056512u;
        // Both branches leave bit 4 of the word at base+6072 set; the store is only needed when
        // the bit was clear.
        c.V1 = m.ReadU32(c.V1 + 6072);
        c.V0 = (uint)((int)c.V0 >> 2);
        m.WriteU32(c.S1 + 12, c.V0);
        c.V0 = c.V1 & 16;
        if (c.V0 != 0)
        {
            c.V0 = c.V1 | 16;
        }
        else
        {
            c.V0 = c.V1 | 16;
            c.At = 2149056512u;
            m.WriteU32(c.At + 6072, c.V0);
        }
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149162028u;
        RBO8_AllocEntity(c, m);
        c.S0 = c.V0;
        // If spawning fails, the new record is skipped but the speed test below still runs.
        if (c.S0 == 0)
        {
            c.A0 = 6u;
        }
        else
        {
            c.A0 = 6u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149162052u;
            RBO8_CreateEntityFromEntity(c, m);
            c.RA = 2149162060u;
            // The random value's low 3 bits times 2 give 0 to 14, so the new record's offset 2
            // lands between 8 less and 6 more than the copied value; its offset 6 gains 32 and
            // offset 48 becomes 16.
            Random_rbo8(c, m);
            c.V1 = 16u;
            c.V0 = c.V0 & 7;
            c.A0 = m.ReadU16(c.S0 + 2);
            c.V0 = c.V0 << 1;
            m.WriteU16(c.S0 + 48, (ushort)(c.V1));
            c.V1 = m.ReadU16(c.S0 + 6);
            c.A0 = c.A0 - 8;
            c.A0 = c.A0 + c.V0;
            c.V1 = c.V1 + 32;
            m.WriteU16(c.S0 + 2, (ushort)(c.A0));
            m.WriteU16(c.S0 + 6, (ushort)(c.V1));
        }
        // While offset 12 is below -8191 the step is kept; at -8191 or above it advances.
        c.V0 = m.ReadU32(c.S1 + 12);
        c.V0 = (int)c.V0 < -8191 ? 1u : 0;
        if (c.V0 != 0)
        {
            goto L18;
        }
        goto L16;
        L13:
        c.V0 = m.ReadU16(c.S1 + 48);
        if (c.V0 == 0)
        {
            c.A2 = 319u;
        }
        else
        {
            c.A2 = 319u;
            c.A2 = 800;
        }
        c.A1 = 0u;
        c.A3 = 2149056512u;
        c.A3 = c.A3 + 6056u;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = c.A2 << 1;
        c.A2 = c.A2 - 32;
        c.A0 = m.ReadU16(c.A3);
        c.A3 = c.A3 + 2;
        c.V0 = 2147942400u;
        c.V0 = m.ReadU32(c.V0 + 12420);
        c.A1 = c.A1 + 1;
        c.V1 = c.V1 + c.V0;
        c.V0 = (int)c.A1 < 4 ? 1u : 0;
        if (c.V0 == 0)
        {
            break;
        }
        m.WriteU16(c.V1, (ushort)(c.A0));
        }
        m.WriteU16(c.V1, (ushort)(c.A0));
        goto L16;
        L14:
        c.V0 = 2149056512u;
        c.V0 = m.ReadU32(c.V0 + 6072);
        if (c.V0 != 0)
        {
            goto L18;
        }
        goto L16;
        L15:
        c.V0 = m.ReadU16(c.S1 + 48);
        if (c.V0 == 0)
        {
            c.A2 = 319u;
        }
        else
        {
            c.A2 = 319u;
            c.A2 = 800;
        }
        c.A1 = 0u;
        c.A3 = 2149056512u;
        c.A3 = c.A3 + 6064u;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = c.A2 << 1;
        c.A2 = c.A2 - 32;
        c.A0 = m.ReadU16(c.A3);
        c.A3 = c.A3 + 2;
        c.V0 = 2147942400u;
        c.V0 = m.ReadU32(c.V0 + 12420);
        c.A1 = c.A1 + 1;
        c.V1 = c.V1 + c.V0;
        c.V0 = (int)c.A1 < 4 ? 1u : 0;
        if (c.V0 == 0)
        {
            break;
        }
        m.WriteU16(c.V1, (ushort)(c.A0));
        }
        m.WriteU16(c.V1, (ushort)(c.A0));
        L16:
        c.V0 = m.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S1 + 44, (ushort)(c.V0));
        goto L18;
        L17:
        c.V0 = 2147483648u;
        c.V1 = m.ReadU32(c.S1 + 52);
        c.A0 = m.ReadU16(c.S1 + 6);
        c.V1 = c.V1 | c.V0;
        c.A0 = c.A0 - 1;
        m.WriteU32(c.S1 + 52, c.V1);
        m.WriteU16(c.S1 + 6, (ushort)(c.A0));
        L18:
        c.RA = m.ReadU32(c.SP + 64);
        c.S1 = m.ReadU32(c.SP + 60);
        c.S0 = m.ReadU32(c.SP + 56);
        c.SP = c.SP + 72;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801997CC(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // Reserves 24 bytes for S0 and RA, which are restored at L2.
        c.SP = c.SP - 24u;
        m.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 20, c.RA);
        // Step 0 sets up and then falls into the per-call update at L0, step 1 goes straight to
        // L0, and any other step returns.
        c.V1 = m.ReadU16(c.S0 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                goto L2;
            }
            goto L0;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2580;
        c.RA = 2149160972u;
        RBO8_InitializeEntity(c, m);
        // Offset 128 starts at 64 and counts passes through the update. A function pointer is
        // called with A0 = 17 and A1 = 8; its result, sign-extended from 16 bits, is an index, and
        // -1 sends the record straight to DestroyEntity_rbo8.
        c.A0 = 17u;
        c.V0 = 64u;
        m.WriteU16(c.S0 + 128, (ushort)(c.V0));
        c.V0 = 2147745792u;
        c.V0 = m.ReadU32(c.V0 - 14368);
        c.A1 = 8u;
        c.RA = 2149161004u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)(uint)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto L1;
        }
        else
        {
            // The index is multiplied by 52 using shifts and adds (3i, 12i, 13i, 52i); index 2
            // gives 104 bytes past a fixed base, which is the head of a list of nodes.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            // Offset 100 keeps the index and offset 124 the list head, and bit 23 is set in the
            // word at offset 52.
            c.V0 = m.ReadU32(c.S0 + 52);
            c.V1 = 8388608u;
            m.WriteU32(c.S0 + 100, c.A0);
            m.WriteU32(c.S0 + 124, c.A2);
            c.V0 = c.V0 | c.V1;
            m.WriteU32(c.S0 + 52, c.V0);
            // The first word of each node links to the next node; the node whose link is zero ends
            // the list and is not filled by the loop.
            c.V0 = m.ReadU32(c.A2);
            if (c.V0 == 0)
            {
                c.A3 = 2u;
            }
            else
            {
                c.A3 = 2u;
                c.A1 = 96;
                c.T0 = 64;
                c.A0 = 0u;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Each linked node gets 2 in bytes 12 and 13, the record's offsets 2 and 6 at 8 and
            // 10, bytes 96, 64 and 96 at 4 to 6, and a pair of words from base+5976, stepping 8
            // bytes per node.
            m.WriteU8(c.A2 + 12, (byte)(c.A3));
            m.WriteU8(c.A2 + 13, (byte)(c.A3));
            c.V0 = m.ReadU16(c.S0 + 2);
            m.WriteU16(c.A2 + 8, (ushort)(c.V0));
            c.V0 = m.ReadU16(c.S0 + 6);
            m.WriteU8(c.A2 + 4, (byte)(c.A1));
            m.WriteU8(c.A2 + 5, (byte)(c.T0));
            m.WriteU8(c.A2 + 6, (byte)(c.A1));
            m.WriteU16(c.A2 + 10, (ushort)(c.V0));
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = m.ReadU32(c.At + 5976);
            m.WriteU32(c.A2 + 28, c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V1 = m.ReadU32(c.At + 5980);
            m.WriteU32(c.A2 + 32, c.V1);
            // Bit 4 of offset 48 turns the pair (a, b) into (b, -a); bit 0 then negates the first
            // word, so with both bits set the pair becomes (-b, -a).
            c.V0 = m.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 16;
            if (c.V0 != 0)
            {
                c.V0 = m.ReadU32(c.A2 + 28);
                m.WriteU32(c.A2 + 28, c.V1);
                c.V0 = 0u - c.V0;
                m.WriteU32(c.A2 + 32, c.V0);
            }
            c.V0 = m.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.A0 = c.A0 + 8u;
            }
            else
            {
                c.A0 = c.A0 + 8u;
                c.V0 = m.ReadU32(c.A2 + 28);
                c.V0 = 0u - c.V0;
                m.WriteU32(c.A2 + 28, c.V0);
            }
            // Offsets 16 and 20 start at zero, offset 50 at 0, and offset 38 copies the record's
            // offset 36.
            m.WriteU32(c.A2 + 16, 0u);
            m.WriteU32(c.A2 + 20, 0u);
            c.V0 = m.ReadU16(c.S0 + 36);
            m.WriteU16(c.A2 + 50, (ushort)(0));
            m.WriteU16(c.A2 + 38, (ushort)(c.V0));
            c.A2 = m.ReadU32(c.A2);
            c.V0 = m.ReadU32(c.A2);
                } while (c.V0 != 0);
            }
        }
        // The last node, whose link is zero, is cleared and marked with 2 at offset 50; the same
        // marking is repeated after every update pass.
        m.WriteU8(c.A2 + 13, (byte)(0));
        m.WriteU8(c.A2 + 12, (byte)(0));
        m.WriteU16(c.A2 + 10, (ushort)(0));
        m.WriteU16(c.A2 + 8, (ushort)(0));
        c.V1 = m.ReadU16(c.S0 + 36);
        c.V0 = 2u;
        m.WriteU16(c.A2 + 50, (ushort)(c.V0));
        m.WriteU16(c.A2 + 38, (ushort)(c.V1));
        L0:
        c.A2 = m.ReadU32(c.S0 + 124);
        c.T0 = m.ReadU16(c.S0 + 2);
        c.V0 = m.ReadU32(c.A2);
        c.A3 = m.ReadU16(c.S0 + 6);
        if (c.V0 != 0)
        {
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Each value is rebuilt from its signed halves as high*65536 + low before the step is
            // added.
            c.V0 = (uint)(short)m.ReadU16(c.A2 + 18);
            c.V1 = (uint)(short)m.ReadU16(c.A2 + 16);
            c.A0 = m.ReadU32(c.A2 + 28);
            c.V0 = c.V0 << 16;
            c.A1 = c.V0 + c.V1;
            c.V0 = (uint)(short)m.ReadU16(c.A2 + 22);
            c.V1 = (uint)(short)m.ReadU16(c.A2 + 20);
            c.A1 = c.A1 + c.A0;
            m.WriteU32(c.A2 + 16, c.A1);
            c.V0 = c.V0 << 16;
            c.A1 = c.V0 + c.V1;
            c.V0 = m.ReadU32(c.A2 + 32);
            c.V1 = m.ReadU32(c.A2 + 32);
            c.V0 = c.V0 + 4096u;
            m.WriteU32(c.A2 + 32, c.V0);
            c.V0 = m.ReadU16(c.A2 + 18);
            c.A1 = c.A1 + c.V1;
            m.WriteU32(c.A2 + 20, c.A1);
            c.V1 = m.ReadU16(c.A2 + 22);
            // Offsets 8 and 10 become the record's offsets 2 and 6 plus the new high halves at 18
            // and 22; offset 18 is read after the write at 16, so it includes this pass's move.
            c.V0 = c.T0 + c.V0;
            c.V1 = c.A3 + c.V1;
            m.WriteU16(c.A2 + 8, (ushort)(c.V0));
            m.WriteU16(c.A2 + 10, (ushort)(c.V1));
            c.A2 = m.ReadU32(c.A2);
            c.V0 = m.ReadU32(c.A2);
            } while (c.V0 != 0);
        }
        m.WriteU8(c.A2 + 13, (byte)(0));
        m.WriteU8(c.A2 + 12, (byte)(0));
        m.WriteU16(c.A2 + 10, (ushort)(0));
        m.WriteU16(c.A2 + 8, (ushort)(0));
        c.V1 = m.ReadU16(c.S0 + 36);
        c.V0 = 2u;
        m.WriteU16(c.A2 + 50, (ushort)(c.V0));
        m.WriteU16(c.A2 + 38, (ushort)(c.V1));
        // The counter at offset 128 drops by one per pass, and the record goes to
        // DestroyEntity_rbo8 only when its low 16 bits reach zero; starting from 64, the 64th pass
        // destroys it.
        c.V0 = m.ReadU16(c.S0 + 128);
        c.V0 = c.V0 - 1;
        m.WriteU16(c.S0 + 128, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            goto L2;
        }
        L1:
        c.A0 = c.S0;
        c.RA = 2149161540u;
        DestroyEntity_rbo8(c, m);
        L2:
        c.RA = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
