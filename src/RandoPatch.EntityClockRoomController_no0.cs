/*
 * Advances one entity per call, with its record pointer in A0 and all registers and memory held in
 * the CpuContext and IMemory passed in. It first ticks a repeat countdown at offsets 132/134 and
 * refreshes two global flag halfwords from global state, then branches on the step halfword at
 * offset 44. Step 0 builds a 52-byte table record and makes eleven
 * CreateEntityFromCurrentEntity_no0 calls. Step 1 calls UpdateClockHands and UpdateBirdcages and
 * may call SetStep(2). Step 2 runs a substep at offset 46 chosen through a jump table read from
 * memory, and step 3 counts down and calls SetStep(1). Helpers are reached through SoTN_no0
 * methods or through function pointers read from memory and run by Dispatcher.Call, and the shared
 * exit at L19 restores S0–S3, RA and SP.
 */
namespace Recompiled {
    public static partial class RandoPatch {
       public static void EntityClockRoomController_no0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    // Reserves a 40-byte frame. S2 is saved before it is overwritten with the entity pointer from
    // A0, and every saved register is reloaded at L19, so any new exit must pass through L19.
    c.SP = c.SP - 40;
    m.WriteU32((c.SP + 24), c.S2);
    c.S2 = c.A0;
    m.WriteU32((c.SP + 32), c.RA);
    m.WriteU32((c.SP + 28), c.S3);
    m.WriteU32((c.SP + 20), c.S1);
    m.WriteU32((c.SP + 16), c.S0);
    // Offsets 132 and 134 form a repeat countdown. While 132 is nonzero, each call that finds 134
    // at zero runs the dispatched routine with 1958 and decrements 132, reloading 134 with 64 if
    // any count remains; otherwise 134 is just decremented. Firings are 65 calls apart, so 132 = 3
    // fires on calls 1, 66 and 131.
    c.V0 = m.ReadU16(((c.S2 + 132)));
    // S3 holds the base of a global block whose words at 716, 720, 724 and 728 steer the branches
    // below; it is also passed to UpdateClockHands.
    c.S3 = 2148073472;
    c.S3 = c.S3 + 31076;
    if (c.V0 != 0) {
        c.V0 = m.ReadU16(((c.S2 + 134)));
        if (c.V0 == 0) {
            c.V0 = 2147745792;
            // The routine address is read from memory and run by Dispatcher.Call, with A0 carrying
            // its argument.
            c.V0 = m.ReadU32(((c.V0 - 14372)));
            c.A0 = 1958;
            c.RA = 2149371080;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = m.ReadU16(((c.S2 + 132)));
            c.V0 = c.V0 - 1;
            m.WriteU16(((c.S2 + 132)), (ushort)(c.V0));
            c.V0 = c.V0 & 65535;
            if (c.V0 == 0) {
                c.V0 = 64;
            }
            else {
                c.V0 = 64;
                m.WriteU16(((c.S2 + 134)), (ushort)(c.V0));
            }
        }
        else {
            c.V0 = m.ReadU16(((c.S2 + 134)));
            c.V0 = c.V0 - 1;
            m.WriteU16(((c.S2 + 134)), (ushort)(c.V0));
        }
    }
    // This global word controls the first flag halfword at 2149449728-2744. While the word is
    // zero, the flag is cleared when the signed halfword at S1+6 is 129 or more. When it is
    // nonzero, the flag is set to 1 only if offset 138 was zero.
    c.V0 = 2148073472;
    c.V0 = m.ReadU32(((c.V0 + 29692)));
    c.S1 = 2147942400;
    c.S1 = c.S1 + 13272;
    if (c.V0 == 0) {
        c.V0 = 2147942400;
        c.V0 = (uint)(short)m.ReadU16(((c.V0 + 13278)));
        c.V0 = (uint)(((int)(c.V0) < 129) ? 1 : 0);
        if (c.V0 == 0) {
            c.At = 2149449728;
            m.WriteU16(((c.At - 2744)), 0);
        }
    }
    else {
        c.V0 = m.ReadU16(((c.S2 + 138)));
        if (c.V0 != 0) {
            c.V0 = 1;
        }
        else {
            c.V0 = 1;
            c.At = 2149449728;
            m.WriteU16(((c.At - 2744)), (ushort)(c.V0));
        }
    }
    // Offset 138 keeps the low half of that global word from this call. On the next call the check
    // above sees the previous value, so the flag is set only on a zero-to-nonzero change.
    c.V0 = 2148073472;
    c.V0 = m.ReadU16(((c.V0 + 29692)));
    m.WriteU16(((c.S2 + 138)), (ushort)(c.V0));
    // Bit 0 of the word at S3+720 decides the second flag halfword at -2742. The bit counts only
    // when the word at the fixed address 2149371236 holds the expected value; otherwise it is
    // treated as clear and the flag is set to 1.
    c.V0 = m.ReadU32(((c.S3 + 720)));
    if (m.ReadU32(2149371236) != 2388787920) {
        c.V0 = 0;
    }
    c.V0 = c.V0 & 1;
    if (c.V0 == 0) {
        c.V0 = 1;
    }
    else {
        c.V0 = 1;
        // With bit 0 set, the second flag is cleared only when the signed halfword at S1+6 is 129
        // or more; otherwise it is left unchanged.
        c.V0 = (uint)(short)m.ReadU16(((c.S1 + 6)));
        c.V0 = (uint)(((int)(c.V0) < 129) ? 1 : 0);
        if (c.V0 != 0) {
            goto L0;
        }
        c.At = 2149449728;
        m.WriteU16(((c.At - 2742)), 0);
        goto L0;
    }
    c.At = 2149449728;
    m.WriteU16(((c.At - 2742)), (ushort)(c.V0));
    L0:;
    // Offset 44 is the step. Value 1 falls through to the step-1 code after this block, 0 goes to
    // L1, 2 to L3 and 3 to L17. Any larger value leaves through L19.
    c.V1 = m.ReadU16(((c.S2 + 44)));
    c.S1 = 1;
    if (c.V1 == c.S1) {
        c.V0 = (uint)(((int)(c.V1) < 2) ? 1 : 0);
    }
    else {
        c.V0 = (uint)(((int)(c.V1) < 2) ? 1 : 0);
        if (c.V0 != 0) {
            if (c.V1 == 0) {
                // Upper half of the divisor constant; L1 ORs in 34953 to make 0x88888889.
                c.V0 = 2290614272;
                goto L1;
            }
            c.V0 = 2290614272;
            goto L19;
        }
        c.V0 = 2;
        if (c.V1 == c.V0) {
            c.V0 = 3;
            goto L3;
        }
        c.V0 = 3;
        if (c.V1 != c.V0) {
            goto L19;
        }
        goto L17;
L1:;
                c.A0 = 2147745792;
                c.A0 = m.ReadU32(((c.A0 - 13928)));
                c.V0 = c.V0 | 34953;
                // An unsigned multiply by 0x88888889, with HI shifted right by 5, gives
                // floor(A0/60). The following lines rebuild the quotient times 60 (shift by 4,
                // minus one, shift by 2), so the comparison holds only when A0 is a multiple of
                // 60. For example, A0 = 125 gives quotient 2 and 120 ≠ 125, so no call is made; A0
                // = 120 calls the routine with 1961.
                ulong a = (((ulong)(c.A0)) * ((ulong)(c.V0)));
                c.LO = ((uint)(a));
                c.HI = ((uint)(a >> 32));
                c.V1 = c.HI;
                c.V1 = c.V1 >>> 5;
                c.V0 = c.V1 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                if (c.A0 != c.V0) {
                    c.A0 = 3;
                }
                else {
                    c.A0 = 3;
                    c.V0 = 2147745792;
                    c.V0 = m.ReadU32(((c.V0 - 14372)));
                    c.A0 = 1961;
                    c.RA = 2149371432;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = 3;
                }
                c.V0 = 2147745792;
                // The pointer at -14408 is called with A0 = 3 and A1 = 1. Its result is
                // sign-extended from 16 bits into S0, and -1 ends step 0 here with none of the
                // setup below.
                c.V0 = m.ReadU32(((c.V0 - 14408)));
                c.A1 = 1;
                c.RA = 2149371456;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S0 = (uint)(((int)(c.V0) >> 16));
                c.V0 = 4294967295;
                if (c.S0 == c.V0) {
                    goto L19;
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2792;
                c.RA = 2149371492;
                SoTN_no0.InitializeEntity_no0(c, m);
                // S0 times 52 (built as 3, 12, 13, then 52 through shifts and adds) indexes a
                // table of 52-byte records. For example, S0 = 2 lands 104 bytes past the base
                // formed just below.
                c.V0 = c.S0 << 1;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.V0 = m.ReadU32(((c.S2 + 52)));
                c.V1 = 8388608;
                // The record index is kept at offset 100 so that L9 and L10 can recompute the same
                // record. Bit 0x800000 is also set in the word at offset 52.
                m.WriteU32(((c.S2 + 100)), c.S0);
                c.V0 = c.V0 | c.V1;
                m.WriteU32(((c.S2 + 52)), c.V0);
                // Bytes 4–6 are zeroed first, so the word then read from +4 and copied into +16,
                // +28 and +40 carries those zeroed bytes.
                m.WriteU8(((c.A3 + 6)), 0);
                m.WriteU8(((c.A3 + 5)), 0);
                m.WriteU8(((c.A3 + 4)), 0);
                c.V1 = m.ReadU32(((c.A3 + 4)));
                c.A0 = m.ReadU32(((c.A3 + 4)));
                c.A1 = m.ReadU32(((c.A3 + 4)));
                c.V0 = 256;
                m.WriteU16(((c.A3 + 46)), (ushort)(c.V0));
                m.WriteU16(((c.A3 + 34)), (ushort)(c.V0));
                m.WriteU16(((c.A3 + 44)), (ushort)(c.V0));
                m.WriteU16(((c.A3 + 20)), (ushort)(c.V0));
                c.V0 = 496;
                m.WriteU16(((c.A3 + 38)), (ushort)(c.V0));
                c.V0 = 8;
                m.WriteU16(((c.A3 + 22)), 0);
                m.WriteU16(((c.A3 + 10)), 0);
                m.WriteU16(((c.A3 + 32)), 0);
                m.WriteU16(((c.A3 + 8)), 0);
                m.WriteU16(((c.A3 + 50)), (ushort)(c.V0));
                m.WriteU32(((c.A3 + 16)), c.V1);
                m.WriteU32(((c.A3 + 28)), c.A0);
                m.WriteU32(((c.A3 + 40)), c.A1);
                c.V0 = 2147745792;
                c.V0 = m.ReadU32(((c.V0 - 14372)));
                c.A0 = 10;
                c.RA = 2149371652;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // A global word gets 1 (from S1) and another gets 0, then the first flag is
                // cleared. When the signed halfword at 13278 is below 64, the one at 13274 decides
                // the rest: below 64 sets the second flag to 1, 193 or more sets the first flag
                // back to 1, and values in between change neither.
                c.V0 = 2147942400;
                c.V0 = (uint)(short)m.ReadU16(((c.V0 + 13278)));
                c.A0 = 2149449728;
                c.A0 = c.A0 - 2744;
                c.At = 2148073472;
                m.WriteU32(((c.At + 31016)), c.S1);
                c.At = 2148073472;
                m.WriteU32(((c.At + 30992)), 0);
                c.V0 = (uint)(((int)(c.V0) < 64) ? 1 : 0);
                if (c.V0 == 0) {
                    m.WriteU16(((c.A0)), 0);
                }
                else {
                    m.WriteU16(((c.A0)), 0);
                    c.V1 = 2147942400;
                    c.V1 = (uint)(short)m.ReadU16(((c.V1 + 13274)));
                    c.V0 = (uint)(((int)(c.V1) < 64) ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = 1;
                    }
                    else {
                        c.V0 = 1;
                        c.At = 2149449728;
                        m.WriteU16(((c.At - 2742)), (ushort)(c.V0));
                        c.S1 = c.S2 + 940;
                        goto L2;
                    }
                    c.V0 = (uint)(((int)(c.V1) < 193) ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 1;
                    }
                    else {
                        c.V0 = 1;
                        m.WriteU16(((c.A0)), (ushort)(c.V0));
                    }
                }
                c.S1 = c.S2 + 940;
L2:;
                c.S0 = 0;
                // 4294934529 becomes 0x8001 when stored as a halfword at offset 84.
                c.V0 = 4294934529;
                m.WriteU16(((c.S2 + 84)), (ushort)(c.V0));
                c.V0 = 23;
                m.WriteU16(((c.S2 + 86)), (ushort)(c.V0));
                c.V0 = 64;
                m.WriteU16(((c.S2 + 36)), (ushort)(c.V0));
                // Each of these loops runs exactly twice. CreateEntityFromCurrentEntity_no0 fills
                // the slot in A1 with the kind in A0, the slot gets its index 0 or 1 at +48, and
                // the two slots are 188 bytes apart. Here kind 26 fills S2+940 and S2+1128.
                while (true) {
                    c.A0 = 26;
                    c.A1 = c.S1;
                    c.RA = 2149371796;
                    SoTN_no0.CreateEntityFromCurrentEntity_no0(c, m);
                    m.WriteU16(((c.S1 + 48)), (ushort)(c.S0));
                    c.S0 = c.S0 + 1;
                    c.V0 = c.S0 & 65535;
                    c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 188;
                }
                c.S1 = c.S1 + 188;
                c.A0 = c.S2;
                c.A1 = c.S3;
                c.RA = 2149371832;
                // UpdateClockHands runs after the kind-26 slots exist, taking the entity in A0 and
                // the global block in A1.
                SoTN_no0.UpdateClockHands(c, m);
                // Kind 27 fills S2+1316 and S2+1504; L11 later writes offset 128 of these two
                // slots (1444 and 1632).
                c.S1 = c.S2 + 1316;
                c.S0 = 0;
                while (true) {
                    c.A0 = 27;
                    c.A1 = c.S1;
                    c.RA = 2149371852;
                    SoTN_no0.CreateEntityFromCurrentEntity_no0(c, m);
                    m.WriteU16(((c.S1 + 48)), (ushort)(c.S0));
                    c.S0 = c.S0 + 1;
                    c.V0 = c.S0 & 65535;
                    c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 188;
                }
                c.S1 = c.S1 + 188;
                c.A0 = c.S2;
                // S1 is pointed at S2+188 for the kind-28 loop ahead of the UpdateBirdcages call,
                // which receives the word at S3+720 in A1.
                c.S1 = c.S2 + 188;
                c.A1 = m.ReadU32(((c.S3 + 720)));
                c.S0 = 0;
                c.RA = 2149371896;
                SoTN_no0.UpdateBirdcages(c, m);
                // A single kind-32 child goes at S2+1692. The writes after it give that slot's
                // offsets 84, 86 and 36 the values the entity itself got, set its offsets 22, 24
                // and 25, and add 4 to its offset 6.
                c.A0 = 32;
                c.A1 = c.S2 + 1692;
                c.RA = 2149371908;
                SoTN_no0.CreateEntityFromCurrentEntity_no0(c, m);
                c.V0 = 4294934529;
                m.WriteU16(((c.S2 + 1776)), (ushort)(c.V0));
                c.V0 = 23;
                m.WriteU16(((c.S2 + 1778)), (ushort)(c.V0));
                c.V0 = 64;
                m.WriteU16(((c.S2 + 1728)), (ushort)(c.V0));
                c.V0 = 32843;
                m.WriteU16(((c.S2 + 1714)), (ushort)(c.V0));
                c.V0 = 8;
                m.WriteU8(((c.S2 + 1717)), (byte)(c.V0));
                c.V0 = m.ReadU16(((c.S2 + 1698)));
                c.V1 = 16;
                m.WriteU8(((c.S2 + 1716)), (byte)(c.V1));
                c.V0 = c.V0 + 4;
                m.WriteU16(((c.S2 + 1698)), (ushort)(c.V0));
                while (true) {
                    c.A0 = 28;
                    c.A1 = c.S1;
                    c.RA = 2149371980;
                    SoTN_no0.CreateEntityFromCurrentEntity_no0(c, m);
                    m.WriteU16(((c.S1 + 48)), (ushort)(c.S0));
                    c.S0 = c.S0 + 1;
                    c.V0 = c.S0 & 65535;
                    c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 188;
                }
                c.S1 = c.S1 + 188;
                // Kind 29 fills S2+2256 and S2+2444, then kind 30 fills S2+2632 and S2+2820, which
                // brings step 0 to eleven creations.
                c.S1 = c.S2 + 2256;
                c.S0 = 0;
                while (true) {
                    c.A0 = 29;
                    c.A1 = c.S1;
                    c.RA = 2149372024;
                    SoTN_no0.CreateEntityFromCurrentEntity_no0(c, m);
                    m.WriteU16(((c.S1 + 48)), (ushort)(c.S0));
                    c.S0 = c.S0 + 1;
                    c.V0 = c.S0 & 65535;
                    c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 188;
                }
                c.S1 = c.S1 + 188;
                c.S1 = c.S2 + 2632;
                c.S0 = 0;
                while (true) {
                    c.A0 = 30;
                    c.A1 = c.S1;
                    c.RA = 2149372068;
                    SoTN_no0.CreateEntityFromCurrentEntity_no0(c, m);
                    m.WriteU16(((c.S1 + 48)), (ushort)(c.S0));
                    c.S0 = c.S0 + 1;
                    c.V0 = c.S0 & 65535;
                    c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 188;
                }
                c.S1 = c.S1 + 188;
                goto L19;
    }
            // Step 1 starts here. The pointer at -14372 runs with 1961 only when the word at
            // S3+728 is zero, and A0 is set back to the entity before UpdateClockHands.
            c.V0 = m.ReadU32(((c.S3 + 728)));
            if (c.V0 != 0) {
                c.A0 = c.S2;
            }
            else {
                c.A0 = c.S2;
                c.V0 = 2147745792;
                c.V0 = m.ReadU32(((c.V0 - 14372)));
                c.A0 = 1961;
                c.RA = 2149372136;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S2;
            }
            c.A1 = c.S3;
            c.RA = 2149372148;
            SoTN_no0.UpdateClockHands(c, m);
            // Offset 132 is reloaded only when the words at 724, 728 and 720 are all zero, which
            // restarts the repeat countdown at the top with a count taken from the word at 716.
            c.V0 = m.ReadU32(((c.S3 + 724)));
            if (c.V0 == 0) {
                c.V0 = m.ReadU32(((c.S3 + 728)));
                if (c.V0 == 0) {
                    c.V0 = m.ReadU32(((c.S3 + 720)));
                    if (c.V0 != 0) {
                        c.V0 = 715784192;
                    }
                    else {
                        c.V0 = 715784192;
                        c.A0 = m.ReadU32(((c.S3 + 716)));
                        c.V0 = c.V0 | 43691;
                        c.A0 = c.A0 + 11;
                        // A signed multiply by 0x2AAAAAAB, with HI shifted right by 1 and the sign
                        // bit subtracted, gives A0/12 rounded toward zero. Subtracting 12 times
                        // that leaves the remainder, so offset 132 becomes ((word716 + 11) mod 12)
                        // + 1. For example, 3 gives 14 mod 12 = 2, then 3; 13 gives 0, then 1. A
                        // negative input can produce zero, which is replaced with 12.
                        long b = (((long)((int)(c.A0))) * ((long)((int)(c.V0))));
                        c.LO = ((uint)(b));
                        c.HI = ((uint)(b >> 32));
                        c.V0 = (uint)(((int)(c.A0)) >> 31);
                        c.V1 = c.HI;
                        c.V1 = (uint)(((int)(c.V1)) >> 1);
                        c.V1 = c.V1 - c.V0;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 + 1;
                        m.WriteU16(((c.S2 + 132)), (ushort)(c.A0));
                        c.V0 = m.ReadU16(((c.S2 + 132)));
                        if (c.V0 != 0) {
                            c.V0 = 12;
                        }
                        else {
                            c.V0 = 12;
                            m.WriteU16(((c.S2 + 132)), (ushort)(c.V0));
                        }
                    }
                }
            }
            c.A1 = m.ReadU32(((c.S3 + 720)));
            c.A0 = c.S2;
            c.RA = 2149372284;
            SoTN_no0.UpdateBirdcages(c, m);
            c.V0 = 2147745792;
            // L16 sets this byte to 1 on leaving step 2. While it is nonzero, step 1 never calls
            // SetStep(2) again.
            c.V0 = m.ReadU8(((c.V0 - 16916)));
            if (c.V0 != 0) {
                goto L19;
            }
            // Subtracting 48 and testing below 161 unsigned accepts 48 through 208 in one compare;
            // smaller values wrap to large numbers and fail.
            c.V0 = 2147942400;
            c.V0 = m.ReadU16(((c.V0 + 13274)));
            c.V0 = c.V0 - 48;
            c.V0 = (uint)((c.V0 < 161) ? 1 : 0);
            if (c.V0 == 0) {
                c.V1 = 65464;
                goto L19;
            }
            c.V1 = 65464;
            c.S0 = 2148073472;
            // Adding 65464, which is -72 in 16 bits, and testing below 2 accepts only 72 or 73.
            // Both halfwords, at 31764 and 31768, must pass.
            c.S0 = m.ReadU16(((c.S0 + 31764)));
            c.V0 = c.S0 + c.V1;
            c.V0 = c.V0 & 65535;
            c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
            if (c.V0 == 0) {
                goto L19;
            }
            c.S0 = 2148073472;
            c.S0 = m.ReadU16(((c.S0 + 31768)));
            c.V0 = c.S0 + c.V1;
            c.V0 = c.V0 & 65535;
            c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = 2;
                goto L19;
            }
            c.A0 = 2;
            // SetStep(2) runs when the two words at the fixed addresses differ or the byte at
            // PresetMemoryOffset is not 13; otherwise the step stays 1.
            if (m.ReadU32(2148105236) != m.ReadU32(2148105240) || m.ReadU8(PresetMemoryOffset) != 13) {
                goto L18;
            }
            goto L19;
L3:;
            // On every step-2 call, a global word gets 1 and both flag halfwords and the word at
            // 12020 are cleared. A0 then takes the substep from offset 46, and V1 takes the
            // halfword at 13274 for the handlers.
            c.At = 2147942400;
            m.WriteU32(((c.At + 12028)), c.S1);
            c.S1 = 2147942400;
            c.S1 = c.S1 + 13272;
            c.At = 2149449728;
            m.WriteU16(((c.At - 2744)), 0);
            c.At = 2149449728;
            m.WriteU16(((c.At - 2742)), 0);
            c.At = 2147942400;
            m.WriteU32(((c.At + 12020)), 0);
            c.A0 = m.ReadU16(((c.S2 + 46)));
            c.V1 = 2147942400;
            c.V1 = m.ReadU16(((c.V1 + 13274)));
            // Substeps 10 and above do nothing. Lower ones index a table of 4-byte targets read
            // from memory.
            c.V0 = (uint)((c.A0 < 10) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.A0 << 2;
                goto L19;
            }
            c.V0 = c.A0 << 2;
            c.At = 2149318656;
            c.At = c.At + c.V0;
            c.V0 = m.ReadU32(((c.At + 5224)));
            uint jumpTarget = c.V0;
            // The target read from the table is matched against the handler labels below. An
            // unmatched target is run through Dispatcher.Call and the method returns at once.
            if (jumpTarget <= 2149372888) {
                if (jumpTarget <= 2149372632) {
                    if (jumpTarget == 2149372492) {
                        goto L4;
                    }
                    if (jumpTarget == 2149372632) {
                        goto L5;
                    }
                }
                else {
                    if (jumpTarget == 2149372708) {
                        goto L6;
                    }
                    if (jumpTarget == 2149372808) {
                        goto L7;
                    }
                    if (jumpTarget == 2149372888) {
                        goto L9;
                    }
                }
            }
            else if (jumpTarget <= 2149373128) {
                if (jumpTarget == 2149373008) {
                    goto L10;
                }
                if (jumpTarget == 2149373128) {
                    goto L11;
                }
            }
            else {
                if (jumpTarget == 2149373160) {
                    goto L12;
                }
                if (jumpTarget == 2149373376) {
                    goto L13;
                }
                if (jumpTarget == 2149373432) {
                    goto L16;
                }
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
L4:;
            // Handler L4 waits while any of the low three bits of the word at 12076 is set. If bit
            // 0 of the word at -13928 is also set, the lowest set bit picks the value written to
            // 12020: bit 0 writes 8, bit 1 writes 4, bit 2 writes 2. Once all three are clear,
            // offset 136 is zeroed and the substep advances.
            c.S0 = 2147942400;
            c.S0 = m.ReadU32(((c.S0 + 12076)));
            c.V0 = c.S0 & 7;
            if (c.V0 != 0) {
                c.V0 = 2147745792;
                c.V0 = m.ReadU32(((c.V0 - 13928)));
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = c.S0 & 1;
                    goto L19;
                }
                c.V0 = c.S0 & 1;
                if (c.V0 == 0) {
                    c.V0 = 8;
                }
                else {
                    c.V0 = 8;
                    c.At = 2147942400;
                    m.WriteU32(((c.At + 12020)), c.V0);
                    goto L19;
                }
                c.V0 = c.S0 & 2;
                if (c.V0 == 0) {
                    c.V0 = 4;
                }
                else {
                    c.V0 = 4;
                    c.At = 2147942400;
                    m.WriteU32(((c.At + 12020)), c.V0);
                    goto L19;
                }
                c.V0 = c.S0 & 4;
                if (c.V0 == 0) {
                    c.V0 = 2;
                    goto L19;
                }
                c.V0 = 2;
                c.At = 2147942400;
                m.WriteU32(((c.At + 12020)), c.V0);
                goto L19;
            }
            c.V0 = m.ReadU16(((c.S2 + 46)));
            m.WriteU16(((c.S2 + 136)), 0);
            goto L14;
L5:;
            // Handler L5 acts only when bit 0 of the word at 12064 is set. It advances the substep
            // by one, or by two when the signed halfword from 13274 is 184 or more, so a value of
            // 200 takes substep n to n+2.
            c.V0 = 2147942400;
            c.V0 = m.ReadU32(((c.V0 + 12064)));
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                goto L19;
            }
            c.A0 = m.ReadU16(((c.S2 + 46)));
            c.V0 = c.A0 + 1;
            m.WriteU16(((c.S2 + 46)), (ushort)(c.V0));
            c.V0 = c.V1 << 16;
            c.V1 = (uint)(((int)(c.V0)) >> 16);
            c.V0 = (uint)(((int)(c.V1) < 73) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)(((int)(c.V1) < 184) ? 1 : 0);
                goto L19;
            }
            c.V0 = (uint)(((int)(c.V1) < 184) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.A0 + 2;
                goto L19;
            }
            c.V0 = c.A0 + 2;
            m.WriteU16(((c.S2 + 46)), (ushort)(c.V0));
            goto L19;
L6:;
            // Handler L6 writes 32832 to 12020 for values 65–127 and 8256 for 128–191, then waits;
            // each range is tested with one unsigned compare. Outside both ranges, bit 0 of the
            // word at 12064 advances the substep.
            c.V0 = c.V1 - 65;
            c.V0 = (uint)((c.V0 < 63) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 32832;
            }
            else {
                c.V0 = 32832;
                c.At = 2147942400;
                m.WriteU32(((c.At + 12020)), c.V0);
                goto L19;
            }
            c.V0 = c.V1 - 128;
            c.V0 = (uint)((c.V0 < 64) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 8256;
            }
            else {
                c.V0 = 8256;
                c.At = 2147942400;
                m.WriteU32(((c.At + 12020)), c.V0);
                goto L19;
            }
            c.V0 = 2147942400;
            c.V0 = m.ReadU32(((c.V0 + 12064)));
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                goto L19;
            }
            c.V0 = m.ReadU16(((c.S2 + 46)));
            c.V0 = c.V0 + 1;
            goto L15;
L7:;
            // Handler L7 always advances the substep. On the way, it writes 8192 to 12020 when the
            // value is below 73 and the halfword at S1+20 is nonzero, or 32768 when the value is
            // 73 or more and that halfword is zero.
            c.V0 = c.V1 << 16;
            c.V0 = (uint)(((int)(c.V0)) >> 16);
            c.V0 = (uint)(((int)(c.V0) < 73) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = m.ReadU16(((c.S1 + 20)));
                if (c.V0 == 0) {
                    c.V0 = 8192;
                    goto L8;
                }
                c.V0 = 8192;
            }
            else {
                c.V0 = m.ReadU16(((c.S1 + 20)));
                if (c.V0 != 0) {
                    c.V0 = 32768;
                    goto L8;
                }
                c.V0 = 32768;
            }
            c.At = 2147942400;
            m.WriteU32(((c.At + 12020)), c.V0);
L8:;
            c.V0 = m.ReadU16(((c.S2 + 46)));
            c.V0 = c.V0 + 1;
            goto L15;
L9:;
            // Handler L9 recomputes the 52-byte record from offset 100, adds 16 to byte 6 and
            // copies it to bytes 5 and 4, sets +50 to 49, and copies the word at +4 to +16, +28
            // and +40. The byte wraps at 256, and the substep advances once it reads 193 or more;
            // from 0 that happens on the 13th call, at 208.
            c.V1 = m.ReadU32(((c.S2 + 100)));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            c.V0 = m.ReadU8(((c.A3 + 6)));
            c.V0 = c.V0 + 16;
            m.WriteU8(((c.A3 + 6)), (byte)(c.V0));
            m.WriteU8(((c.A3 + 5)), (byte)(c.V0));
            m.WriteU8(((c.A3 + 4)), (byte)(c.V0));
            c.A0 = m.ReadU32(((c.A3 + 4)));
            c.A1 = m.ReadU32(((c.A3 + 4)));
            c.A2 = m.ReadU32(((c.A3 + 4)));
            c.V1 = m.ReadU8(((c.A3 + 4)));
            c.V0 = 49;
            m.WriteU16(((c.A3 + 50)), (ushort)(c.V0));
            c.V1 = (uint)((c.V1 < 193) ? 1 : 0);
            m.WriteU32(((c.A3 + 16)), c.A0);
            m.WriteU32(((c.A3 + 28)), c.A1);
            if (c.V1 != 0) {
                m.WriteU32(((c.A3 + 40)), c.A2);
                goto L19;
            }
            m.WriteU32(((c.A3 + 40)), c.A2);
            c.V0 = m.ReadU16(((c.S2 + 46)));
            c.V0 = c.V0 + 1;
            goto L15;
L10:;
            c.V1 = m.ReadU32(((c.S2 + 100)));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            // Handler L10 lowers the same bytes by 4 each call. Once byte 4 is below 8, it sets
            // +50 to 8 and advances the substep; from 208 that takes 51 calls, ending at 4.
            c.V0 = m.ReadU8(((c.A3 + 6)));
            c.V0 = c.V0 - 4;
            m.WriteU8(((c.A3 + 6)), (byte)(c.V0));
            m.WriteU8(((c.A3 + 5)), (byte)(c.V0));
            m.WriteU8(((c.A3 + 4)), (byte)(c.V0));
            c.V1 = m.ReadU32(((c.A3 + 4)));
            c.A0 = m.ReadU32(((c.A3 + 4)));
            c.V0 = m.ReadU8(((c.A3 + 4)));
            c.A1 = m.ReadU32(((c.A3 + 4)));
            c.V0 = (uint)((c.V0 < 8) ? 1 : 0);
            m.WriteU32(((c.A3 + 16)), c.V1);
            m.WriteU32(((c.A3 + 28)), c.A0);
            if (c.V0 == 0) {
                m.WriteU32(((c.A3 + 40)), c.A1);
                goto L19;
            }
            m.WriteU32(((c.A3 + 40)), c.A1);
            c.V0 = 8;
            m.WriteU16(((c.A3 + 50)), (ushort)(c.V0));
            c.V0 = m.ReadU16(((c.S2 + 46)));
            c.V0 = c.V0 + 1;
            goto L15;
L11:;
            // Handler L11 writes 1 to offset 128 of both kind-27 slots and to offset 136, then
            // advances, so L12's countdown of 136 reaches zero on its first call.
            c.V1 = m.ReadU16(((c.S2 + 46)));
            c.V0 = 1;
            m.WriteU16(((c.S2 + 1444)), (ushort)(c.V0));
            m.WriteU16(((c.S2 + 1632)), (ushort)(c.V0));
            m.WriteU16(((c.S2 + 136)), (ushort)(c.V0));
            c.V1 = c.V1 + 1;
            m.WriteU16(((c.S2 + 46)), (ushort)(c.V1));
            goto L19;
L12:;
            c.V0 = m.ReadU16(((c.S2 + 136)));
            c.V0 = c.V0 - 1;
            m.WriteU16(((c.S2 + 136)), (ushort)(c.V0));
            c.V0 = c.V0 & 65535;
            if (c.V0 != 0) {
                c.T0 = 2443313152;
                goto L19;
            }
            // Upper half of 0x91A2B3C5, which the next line completes.
            c.T0 = 2443313152;
            c.T0 = c.T0 | 46021;
            // Offsets 1064/1068/1072 and 1252/1256/1260 are offsets 124/128/132 of the two kind-26
            // slots. In each slot, offset 124 is copied into offset 128.
            c.V1 = m.ReadU32(((c.S2 + 1064)));
            c.V0 = m.ReadU16(((c.S2 + 46)));
            c.A3 = c.V1 << 16;
            c.A1 = (uint)(((int)(c.A3)) >> 16);
            // A signed multiply by 0x91A2B3C5, with the operand added to HI, a shift right by 11
            // and the sign subtracted, divides by 3600 toward zero. The quotient is then rebuilt
            // as 7, 224, 225 and finally 3600 times itself, leaving A1 as the remainder. For
            // example, 4000 gives remainder 400, and offset 1072 gets 5400 − 400 = 5000.
            long f = (((long)((int)(c.A1))) * ((long)((int)(c.T0))));
            c.LO = ((uint)(f));
            c.HI = ((uint)(f >> 32));
            c.A2 = m.ReadU32(((c.S2 + 1252)));
            m.WriteU16(((c.S2 + 136)), (ushort)(0));
            c.V0 = c.V0 + 1;
            m.WriteU32(((c.S2 + 1256)), c.A2);
            c.A2 = c.A2 << 16;
            c.A0 = (uint)(((int)(c.A2)) >> 16);
            c.A3 = (uint)(((int)(c.A3)) >> 31);
            c.A2 = (uint)(((int)(c.A2)) >> 31);
            m.WriteU32(((c.S2 + 1068)), c.V1);
            m.WriteU16(((c.S2 + 46)), (ushort)(c.V0));
            c.V1 = c.HI;
            c.V1 = c.V1 + c.A1;
            c.V1 = (uint)(((int)(c.V1)) >> 11);
            c.V1 = c.V1 - c.A3;
            long g = (((long)((int)(c.A0))) * ((long)((int)(c.T0))));
            c.LO = ((uint)(g));
            c.HI = ((uint)(g >> 32));
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)(((int)(c.A1)) >> 16);
            c.V0 = 5400;
            c.V0 = c.V0 - c.A1;
            m.WriteU32(((c.S2 + 1072)), c.V0);
            // The second slot gets the same remainder by 3600 plus 1800 in offset 1260, so 4000
            // gives 2200.
            c.V1 = c.HI;
            c.V1 = c.V1 + c.A0;
            c.V1 = (uint)(((int)(c.V1)) >> 11);
            c.V1 = c.V1 - c.A2;
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)(((int)(c.A0)) >> 16);
            c.A0 = c.A0 + 1800;
            m.WriteU32(((c.S2 + 1260)), c.A0);
            goto L19;
L13:;
            // Handler L13 calls func_us_801CCAAC on each call and waits until offset 136 is 512 or
            // more. Then offset 132 gets 13, restarting the countdown at the top, offset 136 gets
            // 896, and the substep advances through L14.
            c.A0 = c.S2;
            c.RA = 2149373384;
            SoTN_no0.func_us_801CCAAC(c, m);
            c.V0 = m.ReadU16(((c.S2 + 136)));
            c.V0 = (uint)((c.V0 < 512) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 13;
                goto L19;
            }
            c.V0 = 13;
            m.WriteU16(((c.S2 + 132)), (ushort)(c.V0));
            c.V0 = m.ReadU16(((c.S2 + 46)));
            c.V1 = 896;
            m.WriteU16(((c.S2 + 136)), (ushort)(c.V1));
// L14 and L15 are shared tails: L14 adds one to V0, and L15 stores V0 as the new substep.
L14:;
            c.V0 = c.V0 + 1;
L15:;
            m.WriteU16(((c.S2 + 46)), (ushort)(c.V0));
            goto L19;
L16:;
            // Handler L16 counts offset 136 down. At zero it sets the byte tested in step 1, runs
            // the pointer at -14228 with 0, calls SetStep(3), and leaves 320 in offset 136 for
            // step 3's countdown.
            c.V0 = m.ReadU16(((c.S2 + 136)));
            c.V0 = c.V0 - 1;
            m.WriteU16(((c.S2 + 136)), (ushort)(c.V0));
            c.V0 = c.V0 & 65535;
            if (c.V0 != 0) {
                c.V1 = 1;
                goto L19;
            }
            c.V1 = 1;
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(((c.V0 - 14228)));
            c.At = 2147745792;
            m.WriteU8(((c.At - 16916)), (byte)(c.V1));
            c.A0 = 0;
            c.RA = 2149373484;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 3;
            c.RA = 2149373492;
            SoTN_no0.SetStep_no0(c, m);
            c.V0 = 320;
            m.WriteU16(((c.S2 + 136)), (ushort)(c.V0));
            goto L19;
L17:;
            // Step 3 clears both flag halfwords on every call. Substep 0 counts offset 136 down,
            // substep 1 goes to the func_us_801CCAAC call below, and any other substep does
            // nothing.
            c.At = 2149449728;
            m.WriteU16(((c.At - 2744)), 0);
            c.At = 2149449728;
            m.WriteU16(((c.At - 2742)), 0);
            c.V0 = m.ReadU16(((c.S2 + 46)));
            if (c.V0 != 0) {
                if (c.V0 != c.S1) {
                    goto L19;
                }
            }
            else {
                c.V0 = m.ReadU16(((c.S2 + 136)));
                c.V0 = c.V0 - 1;
                m.WriteU16(((c.S2 + 136)), (ushort)(c.V0));
                c.V0 = c.V0 & 65535;
                if (c.V0 != 0) {
                    goto L19;
                }
                // At zero, step 3 makes the same slot copies as L12, but the new values come from
                // the global block. Offset 1072 gets 60 × word720 (kept to 16 signed bits) + 1800,
                // and offset 1260 gets 5400 − (300 × word716 + 5 × word720). With word716 = 3 and
                // word720 = 10 that gives 2400 and 4450; offset 136 is then zeroed and the substep
                // becomes 1.
                c.V0 = m.ReadU32(((c.S2 + 1064)));
                m.WriteU32(((c.S2 + 1068)), c.V0);
                c.V0 = m.ReadU32(((c.S2 + 1252)));
                c.V1 = m.ReadU32(((c.S3 + 720)));
                m.WriteU32(((c.S2 + 1256)), c.V0);
                c.V0 = c.V1 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 18;
                c.V0 = (uint)(((int)(c.V0)) >> 16);
                c.V0 = c.V0 + 1800;
                m.WriteU32(((c.S2 + 1072)), c.V0);
                c.A0 = m.ReadU32(((c.S3 + 716)));
                c.V0 = m.ReadU16(((c.S2 + 46)));
                c.A1 = m.ReadU32(((c.S3 + 720)));
                m.WriteU16(((c.S2 + 136)), (ushort)(0));
                c.V0 = c.V0 + 1;
                c.V1 = c.A0 << 2;
                c.V1 = c.V1 + c.A0;
                m.WriteU16(((c.S2 + 46)), (ushort)(c.V0));
                c.V0 = c.V1 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = c.A1 << 2;
                c.V1 = c.V1 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)(((int)(c.V0)) >> 16);
                c.V1 = 5400;
                c.V1 = c.V1 - c.V0;
                m.WriteU32(((c.S2 + 1260)), c.V1);
                goto L19;
            }
            // Substep 1 calls func_us_801CCAAC on each call and calls SetStep(1) through L18 once
            // offset 136 reaches 512 or more.
            c.A0 = c.S2;
            c.RA = 2149373716;
            SoTN_no0.func_us_801CCAAC(c, m);
            c.V0 = m.ReadU16(((c.S2 + 136)));
            c.V0 = (uint)((c.V0 < 512) ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = 1;
                goto L19;
            }
            c.A0 = 1;
// L18 is shared by step 1 (A0 = 2) and step 3 (A0 = 1), so A0 must be set before jumping here.
L18:;
            c.RA = 2149373744;
            SoTN_no0.SetStep_no0(c, m);
L19:;
    // Common exit: restores the registers saved at entry and releases the 40-byte frame.
    c.RA = m.ReadU32(((c.SP + 32)));
    c.S3 = m.ReadU32(((c.SP + 28)));
    c.S2 = m.ReadU32(((c.SP + 24)));
    c.S1 = m.ReadU32(((c.SP + 20)));
    c.S0 = m.ReadU32(((c.SP + 16)));
    c.SP = c.SP + 40;
}

    }
}
