/*
 * Runs one update of a multi-step behavior for the entity whose address arrives in A0. The
 * halfword at +44 selects a step and the halfword at +46 is a sub-step within it. Most steps run
 * func_8019EFF0 and the RBO2_polarPlaceParts helpers on fixed table addresses, move the entity
 * with the velocity words at +8 and +12, and watch the halfwords at +176 and +180. When a phase
 * ends they call func_8019F0AC with a new step value. Step 0 builds a chain of child entities from
 * a table of 12-byte records and then falls into step 1. Paths that reach the common tail copy +20
 * into each listed part, then clamp +2 and +6 against bounds offset by two globals.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_rbo2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019DA04(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) m;
        // Reserves a 136-byte frame; RA and S0–S5 are stored at offsets 104–128 and read back from
        // the same slots at the end.
        c.SP -= 136;
        mem.WriteU32(c.SP + 112, c.S2);
        // S2 keeps the entity address for the whole method, so every bare +N offset below is
        // relative to this entity.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 128, c.RA);
        mem.WriteU32(c.SP + 124, c.S5);
        mem.WriteU32(c.SP + 120, c.S4);
        mem.WriteU32(c.SP + 116, c.S3);
        mem.WriteU32(c.SP + 108, c.S1);
        mem.WriteU32(c.SP + 104, c.S0);
        // When bit 256 of the word at +52 is set, func_8019F0AC is called with 6 unless +44
        // already holds 6.
        c.V0 = mem.ReadU32(c.S2 + 52);
        c.V0 &= 256;
        if (c.V0 == 0) {
            // S0 = 3 is used for the step-3 compare below and is compared again against +176 in
            // step 4.
            c.S0 = 3;
        } else {
            c.S0 = 3;
            c.V1 = mem.ReadU16(c.S2 + 44);
            c.V0 = 6;
            if (c.V1 != c.V0) {
                c.A0 = 6;
                c.RA = 2149177940;
                func_8019F0AC(c, m);
            }
        }
        // Routes by step: 0 goes to L1 (init, then falls into step 1), 1 to L2, 2 to L3, 3 to the
        // block after this if/else, 4 to L6, 5 to L9, 6 to L12 and 255 to L19. Any other value
        // goes straight to the common tail at L20. The V0 compares in between only choose among
        // these branches.
        c.V1 = mem.ReadU16(c.S2 + 44);
        if (c.V1 == c.S0) {
            c.V0 = (c.V1 < 4) ? 1u : 0u;
        } else {
            c.V0 = (c.V1 < 4) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = (c.V1 < 2) ? 1u : 0u;
                    goto L2;
                }
                c.V0 = (c.V1 < 2) ? 1u : 0u;
                if (c.V0 == 0) {
                    goto L3;
                }
                if (c.V1 != 0) {
                    goto L20;
                }
                goto L1;
            }
            c.V0 = 5;
            if (c.V1 == c.V0) {
                c.V0 = (c.V1 < 5) ? 1u : 0u;
                goto L9;
            }
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 6;
                goto L6;
            }
            c.V0 = 6;
            if (c.V1 == c.V0) {
                c.V0 = 255;
                goto L12;
            }
            c.V0 = 255;
            if (c.V1 != c.V0) {
                goto L20;
            }
            goto L19;
            L1: 
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1232;
            c.S3 = c.S2;
            c.RA = 2149178056;
            RBO2_InitializeEntity(c, m);
            c.V0 = 2;
            mem.WriteU16(c.S2 + 86, (ushort)(c.V0));
            c.V0 = 12;
            mem.WriteU8(c.S2 + 71, (byte)(c.V0));
            c.RA = 2149178076;
            RBO2_GetSideToPlayer(c, m);
            c.S4 = 2149056512;
            c.S4 = c.S4 + 1932;
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            // +20 becomes the inverted low bit of RBO2_GetSideToPlayer's result. Steps 2 and 5
            // compare against the same expression to detect a change of side.
            mem.WriteU16(c.S2 + 20, (ushort)(c.V0));
            // S4 walks 12-byte records, and a record whose first halfword is zero ends the table.
            // An empty table creates no children and leaves +96 pointing at the entity itself.
            c.V0 = (uint)(short)mem.ReadU16(c.S4);
            c.V1 = mem.ReadU16(c.S4);
            if (c.V0 == 0) {
                c.S5 = 0;
            } else {
                c.S5 = 0;
                c.S1 = c.S4 + 8;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Sign-extends the record's index i and computes ((3i << 4) − i) << 2 = 188·i,
                    // so child i sits 188·i bytes past this entity; for i = 2 that is +376.
                    c.V1 <<= 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.S0 = c.S2 + c.V0;
                    c.A0 = 28;
                    c.A1 = c.S0;
                    c.RA = 2149178160;
                    RBO2_CreateEntityFromCurrentEntity(c, m);
                    // S1 runs 8 bytes ahead of S4, so S1−4, S1−6, S1 and S1+2 read record fields
                    // +4, +2, +8 and +10.
                    c.V0 = mem.ReadU16(c.S1 - 4);
                    mem.WriteU16(c.S0 + 158, (ushort)(c.V0));
                    // The record's +2 halfword is another index; the child's +160 gets the address
                    // of that sibling, again at this entity plus 188·index.
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 - 6);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.S2 + c.V0;
                    mem.WriteU32(c.S0 + 160, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 2);
                    c.S4 = c.S4 + 12;
                    mem.WriteU16(c.S0 + 48, (ushort)(c.S5));
                    mem.WriteU16(c.S0 + 172, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S2 + 36);
                    c.V1 = mem.ReadU16(c.S1);
                    c.S5 = c.S5 + 1;
                    // Links the chain backwards. Each child's +96 holds the previous link (this
                    // entity for the first child) and its +92 holds this entity. S5 numbers the
                    // children from 0 into +48.
                    mem.WriteU32(c.S0 + 96, c.S3);
                    c.S3 = c.S0;
                    mem.WriteU32(c.S3 + 92, c.S2);
                    // The child's +36 is this entity's +36 plus the record's +8 halfword,
                    // truncated to 16 bits.
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S3 + 36, (ushort)(c.V0));
                    c.V0 = (uint)(short)mem.ReadU16(c.S4);
                    c.V1 = mem.ReadU16(c.S4);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 12;
                }
                c.S1 = c.S1 + 12;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2076;
            // Closes the chain: this entity's +92 is cleared and its +96 points at the last child
            // created.
            mem.WriteU32(c.S2 + 92, 0);
            mem.WriteU32(c.S2 + 96, c.S3);
            c.RA = 2149178292;
            RBO2_polarPlacePartsList(c, m);
            c.A0 = 1;
            c.V0 = 512;
            // +132 is the angle step 2 uses to compute its target point; 512 is also the value
            // step 2 restores when the position sum falls below 128.
            mem.WriteU16(c.S2 + 132, (ushort)(c.V0));
            c.RA = 2149178308;
            // Argument 1 equals the step-1 dispatch value, and execution falls straight into step
            // 1 in the same update.
            func_8019F0AC(c, m);
            L2: 
            c.S1 = 2149056512;
            c.S1 = c.S1 + 2116;
            c.A0 = c.S1;
            c.A1 = 2149056512;
            c.A1 = c.A1 + 2212;
            c.A2 = 0;
            c.RA = 2149178336;
            func_8019EFF0(c, m);
            c.A0 = c.S1;
            c.RA = 2149178344;
            RBO2_polarPlacePartsWithAngvel(c, m);
            goto L5;
            L3: 
            c.V0 = mem.ReadU16(c.S2 + 46);
            if (c.V0 == 0) {
                c.RA = 2149178376;
                Random_rbo2(c, m);
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 << 5;
                c.V1 = mem.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 64;
                mem.WriteU16(c.S2 + 128, (ushort)(c.V0));
                c.V1 = c.V1 + 1;
                mem.WriteU16(c.S2 + 46, (ushort)(c.V1));
            }
            c.RA = 2149178412;
            // The same fixed target is called through Dispatcher.Call at the start of steps 2, 3
            // and 5 and of the step-6 movement block.
            Dispatcher.Call(c, m, 2149208652);
            c.RA = 2149178420;
            RBO2_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V1 = mem.ReadU16(c.S2 + 20);
            c.A0 = c.V0 ^ 1;
            // When the side no longer matches +20, +2 shifts by 12 (up when +20 was nonzero, down
            // when it was zero) before +20 takes the new value.
            if (c.V1 != c.A0) {
                if (c.V1 != 0) {
                    c.V0 = mem.ReadU16(c.S2 + 2);
                    c.V0 = c.V0 + 12;
                } else {
                    c.V0 = mem.ReadU16(c.S2 + 2);
                    c.V0 = c.V0 - 12;
                }
                mem.WriteU16(c.S2 + 2, (ushort)(c.V0));
                mem.WriteU16(c.S2 + 20, (ushort)(c.A0));
            }
            // Computes a target point around the globals at 13274 and 13278 from angle +132. The
            // rcos and rsin results are multiplied by 96 and shifted right by 12, so a result of
            // 4096 gives 96. For angle 512, a cosine of about 2896 gives 67.
            c.S0 = (uint)(short)mem.ReadU16(c.S2 + 132);
            c.A0 = c.S0;
            c.RA = 2149178492;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            c.V0 = 2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
            c.V1 = (uint)((int)c.V1 >> 12);
            c.S0 = c.V0 + c.V1;
            c.RA = 2149178528;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 6);
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 2);
            // A0 and A1 become the offsets from this entity's +6 and +2 to that point, and ratan2
            // turns them into a heading.
            c.V1 = c.V0 - c.V1;
            c.A0 = c.V1 - c.A0;
            c.A1 = c.S0 - c.A1;
            c.RA = 2149178576;
            SoTN_main.ratan2(c, m);
            // func_8019B3B8 gets 48, the previous heading from +130 and the new heading
            // sign-extended from 16 bits. Its result is stored back in +130 and drives the
            // velocity.
            c.A0 = 48;
            c.V0 <<= 16;
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 130);
            c.A2 = (uint)((int)c.V0 >> 16);
            c.RA = 2149178596;
            func_8019B3B8(c, m);
            c.S1 = c.V0;
            c.S0 = c.S1 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149178616;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // The rcos and rsin results are sign-extended from 16 bits and multiplied by 16 into
            // the 32-bit velocity words +8 and +12, so 4096 becomes 65536.
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 12);
            mem.WriteU32(c.S2 + 8, c.V0);
            c.RA = 2149178636;
            SoTN_main.rsin(c, m);
            c.V0 <<= 16;
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2);
            c.V0 = (uint)((int)c.V0 >> 12);
            mem.WriteU32(c.S2 + 12, c.V0);
            mem.WriteU16(c.S2 + 130, (ushort)(c.S1));
            c.V0 = 2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12430);
            // S0 is +2 plus the global at 12430. A sum of 385 or more sets +132 to 1536, a sum
            // below 128 resets it to 512, and between the two +132 is left unchanged.
            c.S0 = c.V1 + c.V0;
            c.V0 = ((int)c.S0 < 385) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = ((int)c.S0 < 128) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.S0 < 128) ? 1u : 0u;
                c.V0 = 1536;
                mem.WriteU16(c.S2 + 132, (ushort)(c.V0));
                c.V0 = ((int)c.S0 < 128) ? 1u : 0u;
            }
            if (c.V0 == 0) {
                c.V0 = 512;
            } else {
                c.V0 = 512;
                mem.WriteU16(c.S2 + 132, (ushort)(c.V0));
            }
            // Places both part sets: the 2100 set with table 2276 and A2 = 0, the 2716 set with
            // table 2744 and A2 = 1, then the part list at 2076.
            c.S1 = 2149056512;
            c.S1 = c.S1 + 2100;
            c.A0 = c.S1;
            c.A1 = 2149056512;
            c.A1 = c.A1 + 2276;
            c.A2 = 0;
            c.RA = 2149178736;
            func_8019EFF0(c, m);
            c.A0 = c.S1;
            c.RA = 2149178744;
            RBO2_polarPlacePartsWithAngvel(c, m);
            c.S1 = 2149056512;
            c.S1 = c.S1 + 2716;
            c.A0 = c.S1;
            c.A1 = 2149056512;
            c.A1 = c.A1 + 2744;
            c.A2 = 1;
            c.RA = 2149178772;
            func_8019EFF0(c, m);
            c.A0 = c.S1;
            c.RA = 2149178780;
            RBO2_polarPlacePartsWithAngvel(c, m);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2076;
            c.RA = 2149178796;
            RBO2_polarPlacePartsList(c, m);
            // While timer +128 is nonzero it is decremented, and func_8019F0AC is also called with
            // 5 when bits 0–1 of the byte at +72 are not both zero. At zero it calls with 3 if the
            // side differs from +20 or the X distance is below 81, and with 4 otherwise.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 128);
            if (c.V0 != 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.RA = 2149178820;
                RBO2_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V1 = mem.ReadU16(c.S2 + 20);
                c.A0 = c.V0 ^ 1;
                if (c.A0 != c.V1) {
                    goto L11;
                }
                c.RA = 2149178848;
                RBO2_GetDistanceToPlayerX(c, m);
                c.V0 = ((int)c.V0 < 81) ? 1u : 0u;
                if (c.V0 != 0) {
                    goto L11;
                }
                goto L10;
            }
            c.V0 = mem.ReadU8(c.S2 + 72);
            c.V1 = c.V1 - 1;
            c.V0 = c.V0 & 3;
            if (c.V0 == 0) {
                mem.WriteU16(c.S2 + 128, (ushort)(c.V1));
                goto L20;
            }
            mem.WriteU16(c.S2 + 128, (ushort)(c.V1));
            c.A0 = 5;
            c.RA = 2149178896;
            func_8019F0AC(c, m);
            goto L20;
        }
        // Step 3, first pass only: both velocity words are zeroed and the sub-step is advanced.
        c.V0 = mem.ReadU16(c.S2 + 46);
        if (c.V0 == 0) {
            c.V0 = mem.ReadU16(c.S2 + 46);
            mem.WriteU32(c.S2 + 8, 0);
            mem.WriteU32(c.S2 + 12, 0);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)(c.V0));
        }
        c.RA = 2149178948;
        Dispatcher.Call(c, m, 2149208652);
        // Decays +12 by one sixteenth, rounded toward zero. 15 is added to negative values before
        // the shift, so −32 becomes −30 just as 32 becomes 30.
        c.V1 = mem.ReadU32(c.S2 + 12);
        if ((int)c.V1 >= 0) {
            c.V0 = c.V1;
        } else {
            c.V0 = c.V1;
            c.V0 = c.V1 + 15;
        }
        c.S1 = 2149056512;
        c.S1 = c.S1 + 2100;
        c.A0 = c.S1;
        c.A1 = 2149056512;
        c.A1 = c.A1 + 2396;
        c.A2 = 0;
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V1 - c.V0;
        mem.WriteU32(c.S2 + 12, c.V0);
        c.RA = 2149179008;
        func_8019EFF0(c, m);
        c.A0 = c.S1;
        c.RA = 2149179016;
        RBO2_polarPlacePartsWithAngvel(c, m);
        c.S1 = 2149056512;
        c.S1 = c.S1 + 2716;
        c.A0 = c.S1;
        c.A1 = 2149056512;
        c.A1 = c.A1 + 2744;
        c.A2 = 1;
        c.RA = 2149179044;
        func_8019EFF0(c, m);
        c.A0 = c.S1;
        c.RA = 2149179052;
        RBO2_polarPlacePartsWithAngvel(c, m);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2076;
        c.RA = 2149179068;
        RBO2_polarPlacePartsList(c, m);
        // The global word 1928 past the table base is 1 while +176 is 2, 3 or 4, and 0 otherwise.
        // Subtracting 2 and then comparing unsigned against 3 covers that range in one test.
        c.V0 = mem.ReadU16(c.S2 + 176);
        c.V0 = c.V0 - 2;
        c.V0 = (c.V0 < 3) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            c.At = 2149056512;
            mem.WriteU32(c.At + 1928, c.V0);
            goto L4;
        }
        c.At = 2149056512;
        mem.WriteU32(c.At + 1928, 0);
        L4: 
        c.V0 = mem.ReadU16(c.S2 + 180);
        // When +180 is zero and +176 equals 2, +12 is set to 262144 and RBO2_PlaySfxPositional is
        // called with 1644.
        if (c.V0 != 0) {
            c.V0 = 2;
            goto L20;
        }
        c.V0 = 2;
        c.V1 = mem.ReadU16(c.S2 + 176);
        if (c.V1 != c.V0) {
            c.V0 = 262144;
        } else {
            c.V0 = 262144;
            mem.WriteU32(c.S2 + 12, c.V0);
            c.A0 = 1644;
            c.RA = 2149179160;
            RBO2_PlaySfxPositional(c, m);
        }
        L5: 
        c.V0 = mem.ReadU16(c.S2 + 180);
        if (c.V0 != 0) {
            goto L20;
        }
        c.V0 = mem.ReadU16(c.S2 + 176);
        if (c.V0 != 0) {
            goto L20;
        }
        c.A0 = 2;
        c.RA = 2149179200;
        func_8019F0AC(c, m);
        goto L20;
        L6: 
        c.V1 = mem.ReadU16(c.S2 + 46);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto L8;
            }
            goto L7;
        }
        c.S1 = 2149056512;
        c.S1 = c.S1 + 2100;
        c.A0 = c.S1;
        c.A1 = 2149056512;
        c.A1 = c.A1 + 2532;
        c.A2 = 0;
        c.RA = 2149179268;
        func_8019EFF0(c, m);
        c.A0 = c.S1;
        c.RA = 2149179276;
        RBO2_polarPlacePartsWithAngvel(c, m);
        c.V0 = mem.ReadU16(c.S2 + 180);
        if (c.V0 != 0) {
            goto L8;
        }
        c.V0 = mem.ReadU16(c.S2 + 176);
        if (c.V0 == 0) {
            c.V0 = mem.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)(c.V0));
        }
        c.V0 = mem.ReadU16(c.S2 + 180);
        if (c.V0 != 0) {
            goto L8;
        }
        c.V0 = mem.ReadU16(c.S2 + 176);
        if (c.V0 != c.S0) {
            c.V0 = 1;
            goto L8;
        }
        c.V0 = 1;
        c.At = 2149056512;
        mem.WriteU32(c.At + 1924, c.V0);
        goto L8;
        L7: 
        c.V0 = 2149056512;
        c.V0 = mem.ReadU32(c.V0 + 1924);
        if (c.V0 == 0) {
            c.A0 = 2;
            c.RA = 2149179400;
            func_8019F0AC(c, m);
        }
        L8: 
        c.S1 = 2149056512;
        c.S1 = c.S1 + 2716;
        c.A0 = c.S1;
        c.A1 = 2149056512;
        c.A1 = c.A1 + 2744;
        c.A2 = 1;
        c.RA = 2149179428;
        func_8019EFF0(c, m);
        c.A0 = c.S1;
        c.RA = 2149179436;
        RBO2_polarPlacePartsWithAngvel(c, m);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2076;
        c.RA = 2149179452;
        RBO2_polarPlacePartsList(c, m);
        goto L20;
        L9: 
        c.V0 = mem.ReadU16(c.S2 + 46);
        if (c.V0 == 0) {
            c.RA = 2149179484;
            RBO2_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.V0 = 131072;
            } else {
                c.V0 = 131072;
                c.V0 = 4294836224;
            }
            mem.WriteU32(c.S2 + 8, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 46);
            mem.WriteU32(c.S2 + 12, 0);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 46, (ushort)(c.V0));
        }
        c.RA = 2149179528;
        Dispatcher.Call(c, m, 2149208652);
        c.S1 = 2149056512;
        c.S1 = c.S1 + 2100;
        c.A0 = c.S1;
        c.A1 = 2149056512;
        c.A1 = c.A1 + 2612;
        // +8 loses v >> 4 each update, and the arithmetic shift rounds negative values down. So
        // −131072 becomes −122880 and −1 becomes 0, while a positive value below 16 stops
        // changing.
        c.V0 = mem.ReadU32(c.S2 + 8);
        c.A2 = 0;
        c.V1 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(c.S2 + 8, c.V0);
        c.RA = 2149179572;
        func_8019EFF0(c, m);
        c.A0 = c.S1;
        c.RA = 2149179580;
        RBO2_polarPlacePartsWithAngvel(c, m);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2076;
        c.RA = 2149179596;
        RBO2_polarPlacePartsList(c, m);
        c.V0 = mem.ReadU16(c.S2 + 180);
        if (c.V0 != 0) {
            goto L20;
        }
        c.V0 = mem.ReadU16(c.S2 + 176);
        if (c.V0 != 0) {
            goto L20;
        }
        // Once +180 and +176 are both zero, func_8019F0AC is called with 2. It is then called
        // again with 3 or 4, using the same side and distance test as step 2 (L11 and L10).
        c.A0 = 2;
        c.RA = 2149179636;
        func_8019F0AC(c, m);
        c.RA = 2149179644;
        RBO2_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        c.V1 = mem.ReadU16(c.S2 + 20);
        c.A0 = c.V0 ^ 1;
        if (c.A0 != c.V1) {
            goto L11;
        }
        c.RA = 2149179672;
        RBO2_GetDistanceToPlayerX(c, m);
        c.V0 = ((int)c.V0 < 81) ? 1u : 0u;
        if (c.V0 != 0) {
            goto L11;
        }
        L10: 
        c.A0 = 4;
        c.RA = 2149179692;
        func_8019F0AC(c, m);
        goto L20;
        L11: 
        c.A0 = 3;
        c.RA = 2149179708;
        func_8019F0AC(c, m);
        goto L20;
        L12: 
        c.V1 = mem.ReadU16(c.S2 + 46);
        // Step 6: sub-steps 0–5 index a table of 4-byte words, and the word read is matched
        // against six values that each map to a label. A value outside them goes to
        // Dispatcher.Call and the method returns at once. Sub-step 6 and above only run the common
        // tail.
        c.V0 = (c.V1 < 6) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L20;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149187584;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 21104);
        switch (c.V0) {
            case 2149179760: goto L13;
            case 2149179828: goto L14;
            case 2149179956: goto L15;
            case 2149180056: goto L16;
            case 2149180128: goto L17;
            case 2149180484: goto L20;
            default: Dispatcher.Call(c, m, c.V0); return;
        }
        L13: 
        c.V0 = 2149056512;
        c.V0 = mem.ReadU32(c.V0 + 2908);
        mem.WriteU16(c.S2 + 60, (ushort)(0));
        c.V0 |= 16;
        c.At = 2149056512;
        mem.WriteU32(c.At + 2908, c.V0);
        c.RA = 2149179792;
        RBO2_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) {
            c.V0 = 131072;
        } else {
            c.V0 = 131072;
            c.V0 = 4294836224;
        }
        mem.WriteU32(c.S2 + 8, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 46);
        mem.WriteU32(c.S2 + 12, 0);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 46, (ushort)(c.V0));
        L14: 
        c.RA = 2149179836;
        Dispatcher.Call(c, m, 2149208652);
        c.S1 = 2149056512;
        c.S1 = c.S1 + 2100;
        c.A0 = c.S1;
        c.A1 = 2149056512;
        c.A1 = c.A1 + 2612;
        c.V0 = mem.ReadU32(c.S2 + 8);
        c.A2 = 0;
        c.V1 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(c.S2 + 8, c.V0);
        c.RA = 2149179880;
        func_8019EFF0(c, m);
        c.A0 = c.S1;
        c.RA = 2149179888;
        RBO2_polarPlacePartsWithAngvel(c, m);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2076;
        c.RA = 2149179904;
        RBO2_polarPlacePartsList(c, m);
        c.V0 = mem.ReadU16(c.S2 + 180);
        if (c.V0 != 0) {
            goto L20;
        }
        c.V0 = mem.ReadU16(c.S2 + 176);
        if (c.V0 != 0) {
            goto L20;
        }
        c.V0 = mem.ReadU16(c.S2 + 46);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 46, (ushort)(c.V0));
        goto L20;
        L15: 
        c.S1 = 2149056512;
        c.S1 = c.S1 + 2116;
        c.A0 = c.S1;
        c.A1 = 2149056512;
        c.A1 = c.A1 + 2692;
        c.A2 = 0;
        c.RA = 2149179984;
        func_8019EFF0(c, m);
        c.A0 = c.S1;
        c.RA = 2149179992;
        RBO2_polarPlacePartsWithAngvel(c, m);
        c.V0 = mem.ReadU16(c.S2 + 180);
        if (c.V0 != 0) {
            goto L20;
        }
        c.V0 = mem.ReadU16(c.S2 + 176);
        if (c.V0 != 0) {
            c.V0 = 64;
            goto L20;
        }
        c.V0 = 64;
        c.V1 = mem.ReadU16(c.S2 + 46);
        mem.WriteU16(c.S2 + 128, (ushort)(c.V0));
        c.V0 = 2149056512;
        c.V0 = mem.ReadU32(c.V0 + 2908);
        mem.WriteU32(c.S2 + 8, 0);
        c.V1 = c.V1 + 1;
        c.V0 |= 32;
        goto L18;
        L16: 
        c.V0 = mem.ReadU16(c.S2 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S2 + 128, (ushort)(c.V0));
        c.V0 <<= 16;
        if (c.V0 != 0) {
            c.V1 = 128;
            goto L20;
        }
        c.V1 = 128;
        c.V0 = mem.ReadU16(c.S2 + 46);
        mem.WriteU16(c.S2 + 128, (ushort)(c.V1));
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 46, (ushort)(c.V0));
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.A0 = 1989;
        c.RA = 2149180120;
        Dispatcher.Call(c, m, c.V0);
        goto L20;
        L17: 
        c.A0 = 2147942400;
        c.A0 = c.A0 + 25304;
        c.A1 = 2148007936;
        c.A1 = c.A1 - 4136;
        c.RA = 2149180152;
        RBO2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 31;
        } else {
            c.A0 = 31;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149180176;
            RBO2_CreateEntityFromEntity(c, m);
            c.V0 = 1;
            mem.WriteU16(c.S0 + 48, (ushort)(c.V0));
            c.V0 = 240;
            mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
            c.RA = 2149180196;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 31;
            c.V1 = mem.ReadU16(c.S0 + 2);
            c.A0 = 65528;
            c.V1 = c.V1 - 16;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S0 + 2, (ushort)(c.V1));
            // The new entity's +36 is this entity's +36 minus ((short)+128 >> 4) minus 65528,
            // truncated to 16 bits, which adds 8. With +128 = 128 it equals this entity's +36;
            // with +128 = 16 it is 7 more.
            c.V0 = mem.ReadU16(c.S2 + 128);
            c.V1 = mem.ReadU16(c.S2 + 36);
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 20);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - c.V0;
            mem.WriteU16(c.S0 + 36, (ushort)(c.V1));
        }
        // When the counter reaches zero, +86 and +60 are cleared, and L18 stores bit 64 into the
        // global word and advances the sub-step.
        c.V0 = mem.ReadU16(c.S2 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S2 + 128, (ushort)(c.V0));
        c.V0 <<= 16;
        if (c.V0 != 0) {
            goto L20;
        }
        c.V1 = mem.ReadU16(c.S2 + 46);
        c.V0 = 2149056512;
        c.V0 = mem.ReadU32(c.V0 + 2908);
        mem.WriteU16(c.S2 + 86, (ushort)(0));
        mem.WriteU16(c.S2 + 60, (ushort)(0));
        c.V1 = c.V1 + 1;
        c.V0 |= 64;
        L18: 
        c.At = 2149056512;
        mem.WriteU32(c.At + 2908, c.V0);
        mem.WriteU16(c.S2 + 46, (ushort)(c.V1));
        goto L20;
        L19: 
        c.A1 = (uint)(short)mem.ReadU16(c.S2 + 86);
        c.A0 = 2149187584;
        c.A0 = c.A0 - 21120;
        c.RA = 2149180340;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472;
        c.V0 = mem.ReadU16(c.V0 + 29848);
        c.V0 = c.V0 & 128;
        // Bit 128 raises +86 once per rising edge: bit 0 of +48 latches after the change and
        // clears only when the bit reads zero. Bit 32 lowers +86 the same way, latching in +46.
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16(c.S2 + 48);
            if (c.V0 != 0) {
                goto L20;
            }
            c.V0 = mem.ReadU16(c.S2 + 86);
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 | 1;
            mem.WriteU16(c.S2 + 86, (ushort)(c.V0));
            mem.WriteU16(c.S2 + 48, (ushort)(c.V1));
        } else {
            mem.WriteU16(c.S2 + 48, (ushort)(0));
        }
        c.V0 = 2148073472;
        c.V0 = mem.ReadU16(c.V0 + 29848);
        c.V0 = c.V0 & 32;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16(c.S2 + 46);
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.S2 + 86);
                c.V1 = mem.ReadU16(c.S2 + 46);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 | 1;
                mem.WriteU16(c.S2 + 86, (ushort)(c.V0));
                mem.WriteU16(c.S2 + 46, (ushort)(c.V1));
            }
        } else {
            mem.WriteU16(c.S2 + 46, (ushort)(0));
        }
        L20: 
        c.S1 = 2149056512;
        c.S1 = c.S1 + 2076;
        goto L22;
        L21: 
        Interrupts.Poll(c, m);
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.S0 = c.S2 + c.V0;
        c.V0 = mem.ReadU16(c.S2 + 20);
        c.S1 = c.S1 + 2;
        mem.WriteU8(c.S0 + 168, (byte)(0));
        mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
        L22: 
        c.V0 = (uint)(short)mem.ReadU16(c.S1);
        c.V1 = mem.ReadU16(c.S1);
        if (c.V0 != 0) {
            // Shifting left 16 here and arithmetic right 16 at the top of L21 sign-extends the
            // index.
            c.V1 <<= 16;
            goto L21;
        }
        c.V1 <<= 16;
        // S0 is +2 plus the global at 12430, and V1 is +6 plus the global at 12434. Each axis is
        // clamped only on the side its velocity sign in +8 or +12 points toward.
        c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2);
        c.A1 = 2147942400;
        c.A1 = (uint)(short)mem.ReadU16(c.A1 + 12430);
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 6);
        c.V0 = 2147942400;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12434);
        c.V1 = c.V1 + c.V0;
        c.V0 = mem.ReadU32(c.S2 + 8);
        // With negative +8 and a sum below 32, +2 is set so the sum is exactly 32; with +8 zero or
        // positive and a sum above 480, the sum is set to 480. Example: +2 = 10, global 5,
        // negative +8 gives +2 = 27.
        if ((int)c.V0 >= 0) {
            c.S0 = c.A0 + c.A1;
        } else {
            c.S0 = c.A0 + c.A1;
            c.V0 = ((int)c.S0 < 32) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 32;
                goto L24;
            }
            c.V0 = 32;
            c.V0 = c.V0 - c.A1;
            goto L23;
        }
        c.V0 = ((int)c.S0 < 481) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = 480;
            goto L24;
        }
        c.V0 = 480;
        c.V0 = c.V0 - c.A1;
        L23: 
        mem.WriteU16(c.S2 + 2, (ushort)(c.V0));
        L24: 
        c.V0 = mem.ReadU32(c.S2 + 12);
        if ((int)c.V0 >= 0) {
            c.V0 = ((int)c.V1 < 177) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.V1 < 177) ? 1u : 0u;
            c.V0 = ((int)c.V1 < 48) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 48;
                goto L26;
            }
            c.V0 = 48;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU16(c.V1 + 12434);
            c.V0 = c.V0 - c.V1;
            goto L25;
        }
        if (c.V0 != 0) {
            c.V0 = 176;
            goto L26;
        }
        c.V0 = 176;
        c.V1 = 2147942400;
        c.V1 = mem.ReadU16(c.V1 + 12434);
        c.V0 = c.V0 - c.V1;
        L25: 
        mem.WriteU16(c.S2 + 6, (ushort)(c.V0));
        L26: 
        c.RA = mem.ReadU32(c.SP + 128);
        c.S5 = mem.ReadU32(c.SP + 124);
        c.S4 = mem.ReadU32(c.SP + 120);
        c.S3 = mem.ReadU32(c.SP + 116);
        c.S2 = mem.ReadU32(c.SP + 112);
        c.S1 = mem.ReadU32(c.SP + 108);
        c.S0 = mem.ReadU32(c.SP + 104);
        c.SP = c.SP + 136;
    }
}
