/*
 * Runs one call of an entity's state machine and then redraws it. The halfword at +44 is the step:
 * setup, an idle step that watches player proximity and global flags, angle ramps, and wait steps
 * that work with other code through the words at 0x80070000+12020 and +12028. Setup gets a slot
 * index, stored at +100, whose linked chain of 52-byte-stride nodes it fills with coordinates and
 * bytes. Later steps set or clear bit 8 of each node's +50, and the drawing loop skips nodes with
 * that bit set. The halfword at +132 is ramped by 32 per call between 0x800 or 0x1000 and 0xc00,
 * and the shared tail turns it through rcos and rsin into node X extents, with bit 256 of +48
 * mirroring the layout. Last, four halfwords from a table are written into a grid buffer at cells
 * 16 units apart vertically.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no0 {

    /// <summary>
    /// The entity pointer arrives in A0 and is held in S1 for the whole call. The exit block at L22
    /// restores RA, FP and S0–S7 from the 64-byte frame built at entry, so any new path must leave
    /// through L22 with SP unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySealedDoor_no0(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        // Callee-saved registers occupy SP+24..SP+60. SP+16 is free scratch, used later to hold a
        // flag across the rcos and rsin calls.
        c.SP = c.SP - 64;
        a.WriteU32(c.SP+28, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP+60, c.RA);
        a.WriteU32(c.SP+56, c.FP);
        a.WriteU32(c.SP+52, c.S7);
        a.WriteU32(c.SP+48, c.S6);
        a.WriteU32(c.SP+44, c.S5);
        a.WriteU32(c.SP+40, c.S4);
        a.WriteU32(c.SP+36, c.S3);
        a.WriteU32(c.SP+32, c.S2);
        a.WriteU32(c.SP+24, c.S0);
        // Steps 0–5 index a six-entry table of 32-bit code addresses at 0x801c0000+6196 (step*4).
        // For step 6 or above, none of the step code runs, and V1 carries the step into the shared
        // tail.
        c.V1 = a.ReadU16(c.S1+44);
        c.V0 = c.V1 < 6 ? 1U : 0U;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801c0000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At+6196);
            uint t = c.V0;
            // Each loaded address is matched against the six known entry points and mapped to a
            // local label. The split at 0x801dd934 only halves the number of comparisons.
            if (t <= 0x801dd934) {
                if (t == 0x801dd384) goto L0;
                if (t == 0x801dd6d0) goto L4;
                if (t == 0x801dd934) goto L7;
            } else {
                if (t == 0x801dd9e4) goto L8;
                if (t == 0x801dda38) goto L9;
                if (t == 0x801ddaa0) goto L10;
            }
            // An address outside the six goes to the dispatcher, and the method returns at once
            // without running the shared tail or the L22 restore block.
            Dispatcher.Call(c, m, c.V0);
            return;
            L0: 
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2792;
            c.RA = 0x801dd394;
            InitializeEntity_no0(c, m);
            c.V0 = 1;
            a.WriteU16(c.S1+84, (ushort)0);
            a.WriteU16(c.S1+86, (ushort)c.V0);
            // +36 gets the halfword at 0x80070000+13308 minus 32. The fill loop computes the same
            // global minus 32 again for each node's +38.
            c.V1 = 0x80070000;
            c.V1 = a.ReadU16(c.V1+13308);
            c.V0 = 0x245;
            a.WriteU16(c.S1+22, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1+6);
            a.WriteU16(c.S1+20, (ushort)0);
            c.V1 = c.V1 - 32;
            a.WriteU16(c.S1+36, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S1+48);
            // Y at +6 is increased by 31 before any node is built, and all node Y ranges below are
            // relative to the adjusted value.
            c.V0 = c.V0 + 31;
            // Bit 256 of +48 selects the mirrored layout. +134 becomes 4 when the bit is clear and
            // 0xfffc (-4 as a halfword) when it is set, and X at +2 is shifted by +134. Example:
            // X=100 with the bit clear becomes 104.
            c.V1 = c.V1 & 256;
            if (c.V1 == 0) {
                a.WriteU16(c.S1+6, (ushort)c.V0);
            } else {
                a.WriteU16(c.S1+6, (ushort)c.V0);
                c.V0 = 0xfffffffc;
                goto L1;
            }
            c.V0 = 4;
            L1: 
            a.WriteU16(c.S1+134, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1+2);
            c.V1 = a.ReadU16(c.S1+134);
            c.A0 = 4;
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S1+2, (ushort)c.V0);
            // Calls the function pointer at 0x80040000-14408 with A0=A1=4 and keeps the low 16
            // bits of the result, sign-extended, as the slot index at +100.
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0-14408);
            c.A1 = 4;
            c.RA = 0x801dd40c;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xffffffff;
            // Only the exact value -1 (0xffff) destroys the entity and exits through L22 without
            // drawing. Any other value, including other negatives, is used as an index.
            if (c.V0 != c.V1) {
                a.WriteU32(c.S1+100, c.V0);
            } else {
                a.WriteU32(c.S1+100, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801dd428;
                DestroyEntity_no0(c, m);
                goto L22;
            }
            // Chain head = 0x80080000+28652 + index*52, built with shifts and adds: 2i, 3i, 12i,
            // 13i, 52i. Example: index 3 gives offset 156. L5, the opening branch, L10 and the
            // drawing tail repeat this exact computation, so all of them depend on +100 staying
            // unchanged.
            c.V1 = a.ReadU32(c.S1+100);
            c.T1 = 0x80180000;
            c.T1 = c.T1 + 10096;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            // Sets bit 0x800000 in the word at +52 before the nodes are filled.
            c.V0 = a.ReadU32(c.S1+52);
            c.V1 = 0x800000;
            c.V0 = c.V0 | c.V1;
            c.V1 = a.ReadU16(c.S1+6);
            c.S2 = 0;
            a.WriteU32(c.S1+52, c.V0);
            // The loop fills every node whose link word (offset 0) points at a node with a
            // non-zero link of its own. The last node in the chain is filled separately after the
            // loop. If the head's own link is zero, the loop is skipped and the head is treated as
            // the last node.
            c.V0 = a.ReadU32(c.S0);
            if (c.V0 == 0) {
                c.T0 = c.V1 - 31;
            } else {
                c.T0 = c.V1 - 31;
                c.A3 = c.V1 + 31;
                c.T2 = 0x7f;
                c.A2 = c.T1 + 7;
                // Per node, eight bytes from the table at 0x80180000+10096 go to +12, +24, +36,
                // +48, +13, +25, +37 and +49 in that order. T1 advances 8 per node, and A2 always
                // equals T1+7, so A2-6 through A2 reach the other seven bytes.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU8(c.T1);
                    a.WriteU8(c.S0+12, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A2-6);
                    a.WriteU8(c.S0+24, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A2-5);
                    a.WriteU8(c.S0+36, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A2-4);
                    a.WriteU8(c.S0+48, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A2-3);
                    a.WriteU8(c.S0+13, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A2-2);
                    a.WriteU8(c.S0+25, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A2-1);
                    a.WriteU8(c.S0+37, (byte)c.V0);
                    c.V1 = a.ReadU8(c.A2);
                    c.V0 = 0x15;
                    a.WriteU16(c.S0+26, (ushort)c.V0);
                    c.V0 = 0x244;
                    a.WriteU16(c.S0+14, (ushort)c.V0);
                    a.WriteU8(c.S0+49, (byte)c.V1);
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU16(c.V0+13308);
                    // The Y extent is Y-31 at +10/+22 and Y+31 at +34/+46, 62 units in all. With
                    // an adjusted Y of 200 these are 169 and 231.
                    a.WriteU16(c.S0+22, (ushort)c.T0);
                    a.WriteU16(c.S0+10, (ushort)c.T0);
                    a.WriteU16(c.S0+46, (ushort)c.A3);
                    a.WriteU16(c.S0+34, (ushort)c.A3);
                    c.V0 = c.V0 - 32;
                    // The S2==0 branch writes the same four Y values again, so both paths leave
                    // the node the same.
                    if (c.S2 != 0) {
                        a.WriteU16(c.S0+38, (ushort)c.V0);
                    } else {
                        a.WriteU16(c.S0+38, (ushort)c.V0);
                        a.WriteU16(c.S0+22, (ushort)c.T0);
                        a.WriteU16(c.S0+10, (ushort)c.T0);
                        a.WriteU16(c.S0+46, (ushort)c.A3);
                        a.WriteU16(c.S0+34, (ushort)c.A3);
                    }
                    // Bytes +4..+6 get 0x7f. The whole word at +4 is then copied to +16, +28 and
                    // +40, which also carries along the byte at +7 that this loop does not write.
                    a.WriteU8(c.S0+5, (byte)c.T2);
                    a.WriteU8(c.S0+6, (byte)c.T2);
                    a.WriteU8(c.S0+4, (byte)c.T2);
                    c.V1 = a.ReadU32(c.S0+4);
                    c.A0 = a.ReadU32(c.S0+4);
                    c.A1 = a.ReadU32(c.S0+4);
                    // Each looped node's +50 starts at 6. The middle-node rule below then adds bit
                    // 8 to one of them.
                    c.V0 = 6;
                    a.WriteU16(c.S0+50, (ushort)c.V0);
                    c.V0 = 2;
                    a.WriteU32(c.S0+16, c.V1);
                    a.WriteU32(c.S0+28, c.A0);
                    // Which middle node gets bit 8 at +50 depends on bit 256 of S1+48: node 2 when
                    // the bit is clear, node 1 when it is set. The loop that starts opening clears
                    // bit 8 on the other middle node, the one left shown here, so the two must stay
                    // mirrored.
                    if (c.S2 != c.V0) {
                        a.WriteU32(c.S0+40, c.A1);
                    } else {
                        a.WriteU32(c.S0+40, c.A1);
                        c.V0 = a.ReadU16(c.S1+48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0) {
                            c.V0 = 1;
                            goto L2;
                        }
                        c.V0 = 1;
                        c.V0 = a.ReadU16(c.S0+50);
                        c.V0 = c.V0 | 8;
                        a.WriteU16(c.S0+50, (ushort)c.V0);
                    }
                    c.V0 = 1;
                    L2: 
                    if (c.S2 != c.V0) {
                        c.A2 = c.A2 + 8;
                    } else {
                        c.A2 = c.A2 + 8;
                        c.V0 = a.ReadU16(c.S1+48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0) {
                            c.V0 = a.ReadU16(c.S0+50);
                            c.V0 = c.V0 | 8;
                            a.WriteU16(c.S0+50, (ushort)c.V0);
                        }
                    }
                    // S0 follows the link at offset 0. The loop stops when the new node's own link
                    // is zero, which leaves S0 on the last node.
                    c.S2 = c.S2 + 1;
                    c.S0 = a.ReadU32(c.S0);
                    c.V0 = a.ReadU32(c.S0);
                    if (c.V0 == 0) break;
                    c.T1 = c.T1 + 8;
                }
                c.T1 = c.T1 + 8;
            }
            // The last node gets fixed bytes and +14 copied from the entity's +22 (0x245 at this
            // point). Its X range is X-8..X+8 at +8/+20 and +32/+44, its Y range is Y-36..Y+36,
            // +38 is 0xaa and +50 is 0x33.
            c.V0 = 0x15;
            a.WriteU16(c.S0+26, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S1+22);
            c.V0 = 0x40;
            a.WriteU8(c.S0+36, (byte)c.V0);
            a.WriteU8(c.S0+12, (byte)c.V0);
            c.V0 = 0x50;
            a.WriteU8(c.S0+48, (byte)c.V0);
            a.WriteU8(c.S0+24, (byte)c.V0);
            c.V0 = 0x48;
            a.WriteU8(c.S0+25, (byte)0);
            a.WriteU8(c.S0+13, (byte)0);
            a.WriteU8(c.S0+49, (byte)c.V0);
            a.WriteU8(c.S0+37, (byte)c.V0);
            a.WriteU16(c.S0+14, (ushort)c.V1);
            c.V0 = a.ReadU16(c.S1+2);
            c.V0 = c.V0 - 8;
            a.WriteU16(c.S0+32, (ushort)c.V0);
            a.WriteU16(c.S0+8, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1+2);
            c.V0 = c.V0 + 8;
            a.WriteU16(c.S0+44, (ushort)c.V0);
            a.WriteU16(c.S0+20, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1+6);
            c.A0 = c.S1;
            c.V0 = c.V0 - 36;
            a.WriteU16(c.S0+22, (ushort)c.V0);
            a.WriteU16(c.S0+10, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S1+6);
            c.V0 = 0xaa;
            a.WriteU16(c.S0+38, (ushort)c.V0);
            c.V0 = 0x33;
            a.WriteU16(c.S0+50, (ushort)c.V0);
            c.V1 = c.V1 + 36;
            a.WriteU16(c.S0+46, (ushort)c.V1);
            a.WriteU16(c.S0+34, (ushort)c.V1);
            // If the proximity check returns zero, setup falls straight into the L5 body in the
            // same call without writing the step. Otherwise the angle at +132 is preset and the
            // step becomes 4.
            c.RA = 0x801dd670;
            SealedDoorIsNearPlayer_no0(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S1;
                goto L5;
            }
            c.A0 = c.S1;
            // With bit 256 clear the inner test always succeeds, so +132 ends at 0x1000; with it
            // set, +132 ends at 0x800. These are the same end points the L7 ramp moves toward.
            c.V0 = a.ReadU16(c.S1+48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0) {
                c.V0 = 0x800;
            } else {
                c.V0 = 0x800;
                c.V0 = a.ReadU16(c.S1+48);
                c.V1 = 0x1000;
                c.V0 = c.V0 & 256;
                if (c.V0 == 0) {
                    a.WriteU16(c.S1+132, (ushort)c.V1);
                    goto L3;
                }
                a.WriteU16(c.S1+132, (ushort)c.V1);
                c.V0 = 0x800;
            }
            a.WriteU16(c.S1+132, (ushort)c.V0);
            L3: 
            c.V0 = 0x18;
            c.At = 0x80070000;
            a.WriteU32(c.At+12028, c.V0);
            c.V0 = 4;
            c.At = 0x80070000;
            a.WriteU32(c.At+13284, 0);
            c.At = 0x80070000;
            a.WriteU32(c.At+12020, 0);
            a.WriteU16(c.S1+86, (ushort)0);
            goto L12;
            L4: 
            c.A0 = c.S1;
            L5: 
            c.A1 = 8;
            c.A2 = 0x20;
            c.A3 = 5;
            c.RA = 0x801dd6e4;
            // Collision query for the entity in A0 with A1=8, A2=0x20 and A3=5. After it, the
            // angle at +132 is set to 0xc00 on every call of this step.
            GetPlayerCollisionWith_no0(c, m);
            c.V1 = a.ReadU32(c.S1+100);
            c.V0 = 0xc00;
            a.WriteU16(c.S1+132, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S0);
            // The head gets +50=6 and each later looped node gets bit 8 OR'd in. The last node is
            // then set to 0x33.
            if (c.V0 == 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                c.V1 = 6;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.S2 != 0) {
                        c.V0 = a.ReadU16(c.S0+50);
                        c.V0 = c.V0 | 8;
                        a.WriteU16(c.S0+50, (ushort)c.V0);
                    } else {
                        a.WriteU16(c.S0+50, (ushort)c.V1);
                    }
                    c.S0 = a.ReadU32(c.S0);
                    c.V0 = a.ReadU32(c.S0);
                    if (c.V0 == 0) break;
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            c.V0 = 0x33;
            a.WriteU16(c.S0+50, (ushort)c.V0);
            // Compares the halfword at 0x80070000+13292 with GetSideToPlayer's result. If they are
            // equal, nothing more happens this call.
            c.S0 = 0x80070000;
            c.S0 = a.ReadU16(c.S0+13292);
            c.RA = 0x801dd774;
            GetSideToPlayer_no0(c, m);
            if (c.S0 == c.V0) {
                c.V0 = 0x19;
                goto L13;
            }
            c.V0 = 0x19;
            // Continues only when the halfword at 0x80070000+13316 is 1, or when it is 0x19 and
            // the word at 0x80040000-13920 is non-zero. Every other combination jumps to L13.
            c.V1 = 0x80070000;
            c.V1 = a.ReadU16(c.V1+13316);
            if (c.V1 != c.V0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0-13920);
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L6;
                }
                c.V0 = 1;
            }
            if (c.V1 != c.V0) goto L13;
            L6: 
            c.A0 = c.S1;
            c.RA = 0x801dd7b4;
            SealedDoorIsNearPlayer_no0(c, m);
            if (c.V0 == 0) goto L13;
            // Bit 2 of the byte at 0x80090000+31092 decides the branch: set starts the opening
            // sequence, clear allocates another entity.
            c.V0 = 0x80090000;
            c.V0 = a.ReadU8(c.V0+31092);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0) {
                // +137 is a one-shot latch. Once an allocation succeeds it is set to 1, and this
                // branch does not allocate again while it stays set. If the allocation fails, the
                // latch stays 0 and the next call retries.
                c.V0 = a.ReadU8(c.S1+137);
                if (c.V0 != 0) goto L13;
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801dd7f4;
                AllocEntity_no0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 14;
                    goto L13;
                }
                c.A0 = 14;
                c.A1 = c.S0;
                c.V0 = 1;
                a.WriteU8(c.S1+137, (byte)c.V0);
                c.RA = 0x801dd810;
                // The new entity is created with id 14 from this one. It then gets +2=0x80,
                // +6=0xb0, and +124 set to the pointer 0x80180000+10184.
                CreateEntityFromCurrentEntity_no0(c, m);
                c.V0 = 0x80;
                a.WriteU16(c.S0+2, (ushort)c.V0);
                c.V0 = 0xb0;
                a.WriteU16(c.S0+6, (ushort)c.V0);
                c.V0 = 0x80180000;
                c.V0 = c.V0 + 10184;
                a.WriteU32(c.S0+124, c.V0);
                goto L13;
            }
            c.V0 = a.ReadU32(c.S1+100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            // The test is on the head address itself, not its link, and the loop stops only when a
            // link is zero. So this loop also visits the last node, and node 0 always has bit 8
            // cleared.
            if (c.S0 == 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                c.A0 = 1;
                c.V1 = 2;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0) {
                        c.V0 = a.ReadU16(c.S1+48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 == 0) {
                            c.V0 = a.ReadU16(c.S0+50);
                            c.V0 = c.V0 & 0xfff7;
                            a.WriteU16(c.S0+50, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == c.V1) {
                        c.V0 = a.ReadU16(c.S1+48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0) {
                            c.V0 = a.ReadU16(c.S0+50);
                            c.V0 = c.V0 & 0xfff7;
                            a.WriteU16(c.S0+50, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == 0) {
                        c.V0 = a.ReadU16(c.S0+50);
                        c.V0 = c.V0 & 0xfff7;
                        a.WriteU16(c.S0+50, (ushort)c.V0);
                    }
                    c.S0 = a.ReadU32(c.S0);
                    if (c.S0 == 0) break;
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            // Opening begins: +86, the global at +12020 and the one at +12028 are set to 0, 0 and
            // 2. +136 becomes the inverse of bit 0 of GetSideToPlayer (0 gives 1, 1 gives 0), and
            // L8 and L9 use it to choose 0x8000 or 0x2000.
            c.V0 = 2;
            a.WriteU16(c.S1+86, (ushort)0);
            c.At = 0x80070000;
            a.WriteU32(c.At+12020, 0);
            c.At = 0x80070000;
            a.WriteU32(c.At+12028, c.V0);
            c.RA = 0x801dd908;
            GetSideToPlayer_no0(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            a.WriteU8(c.S1+136, (byte)c.V0);
            // Calls the function pointer at 0x80040000-14372 with A0=0x642, then advances the step
            // by one through L12.
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0-14372);
            c.A0 = 0x642;
            c.RA = 0x801dd928;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU16(c.S1+44);
            c.V0 = c.V0 + 1;
            goto L12;
            L7: 
            c.V0 = 0x18;
            c.At = 0x80070000;
            a.WriteU32(c.At+12020, 0);
            c.At = 0x80070000;
            a.WriteU32(c.At+12028, c.V0);
            c.V0 = a.ReadU16(c.S1+48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                c.V0 = a.ReadU16(c.S1+132);
                c.V0 = c.V0 + 32;
                a.WriteU16(c.S1+132, (ushort)c.V0);
                // The comparison uses the sum sign-extended to 16 bits, so the clamp acts on the
                // value exactly as stored at +132.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 4096) ? 1U : 0U;
                if (c.V0 != 0) {
                    c.V0 = 0x1000;
                } else {
                    c.V0 = 0x1000;
                    a.WriteU16(c.S1+132, (ushort)c.V0);
                }
                c.V1 = (uint)(short)a.ReadU16(c.S1+132);
                c.V0 = 0x1000;
                if (c.V1 != c.V0) goto L13;
                c.V0 = a.ReadU16(c.S1+44);
                c.V0 = c.V0 + 1;
                goto L12;
            }
            c.V0 = a.ReadU16(c.S1+132);
            c.V0 = c.V0 - 32;
            a.WriteU16(c.S1+132, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 2049) ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = 0x800;
            } else {
                c.V0 = 0x800;
                a.WriteU16(c.S1+132, (ushort)c.V0);
            }
            c.V1 = (uint)(short)a.ReadU16(c.S1+132);
            c.V0 = 0x800;
            if (c.V1 != c.V0) goto L13;
            c.V0 = a.ReadU16(c.S1+44);
            c.V0 = c.V0 + 1;
            goto L12;
            L8: 
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0+12028);
            c.V0 = ((int)c.V0 < 4) ? 1U : 0U;
            if (c.V0 == 0) goto L22;
            c.V0 = a.ReadU8(c.S1+136);
            if (c.V0 != 0) {
                c.V0 = 0x8000;
            } else {
                c.V0 = 0x2000;
            }
            c.At = 0x80070000;
            a.WriteU32(c.At+12020, c.V0);
            c.V0 = 3;
            c.At = 0x80070000;
            a.WriteU32(c.At+12028, c.V0);
            c.V0 = a.ReadU16(c.S1+44);
            c.V0 = c.V0 + 1;
            goto L12;
            L9: 
            c.V0 = a.ReadU8(c.S1+136);
            if (c.V0 != 0) {
                c.V0 = 0x8000;
            } else {
                c.V0 = 0x8000;
                c.V0 = 0x2000;
            }
            c.At = 0x80070000;
            a.WriteU32(c.At+12020, c.V0);
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 12028;
            c.V0 = 4;
            a.WriteU32(c.S0, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801dda6c;
            SealedDoorIsNearPlayer_no0(c, m);
            if (c.V0 != 0) goto L13;
            // When proximity drops to zero, the 0x642 call repeats, the step is stored here
            // directly because L13 does not write +44, and +12028 is reset to 0.
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0-14372);
            c.A0 = 0x642;
            c.RA = 0x801dda88;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU16(c.S1+44);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1+44, (ushort)c.V0);
            a.WriteU32(c.S0, 0);
            goto L13;
            L10: 
            c.V0 = 4;
            c.At = 0x80070000;
            a.WriteU32(c.At+12020, 0);
            c.At = 0x80070000;
            a.WriteU32(c.At+12028, c.V0);
            c.V0 = a.ReadU16(c.S1+48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                c.V0 = a.ReadU16(c.S1+132);
                c.V0 = c.V0 - 32;
                a.WriteU16(c.S1+132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 3073) ? 1U : 0U;
                if (c.V0 == 0) {
                    c.V0 = 0xc00;
                    goto L11;
                }
                c.V0 = 0xc00;
            } else {
                c.V0 = a.ReadU16(c.S1+132);
                c.V0 = c.V0 + 32;
                a.WriteU16(c.S1+132, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 3072) ? 1U : 0U;
                if (c.V0 != 0) {
                    c.V0 = 0xc00;
                    goto L11;
                }
                c.V0 = 0xc00;
            }
            a.WriteU16(c.S1+132, (ushort)c.V0);
            L11: 
            c.V1 = (uint)(short)a.ReadU16(c.S1+132);
            c.V0 = 0xc00;
            if (c.V1 != c.V0) goto L13;
            // On reaching 0xc00, every node gets bit 8, the last one included since this loop also
            // tests the link itself. Node 0 is the exception when bit 0x1000 of +48 is set. +86
            // returns to 1 and the step is set back to 1.
            c.V0 = a.ReadU32(c.S1+100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S1+48);
                    c.V0 = c.V0 & 0x1000;
                    if (c.V0 == 0 || c.S2 != 0) {
                        c.V0 = a.ReadU16(c.S0+50);
                        c.V0 = c.V0 | 8;
                        a.WriteU16(c.S0+50, (ushort)c.V0);
                    }
                    c.S0 = a.ReadU32(c.S0);
                    if (c.S0 == 0) break;
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            c.V0 = 1;
            a.WriteU16(c.S1+86, (ushort)c.V0);
            L12: 
            a.WriteU16(c.S1+44, (ushort)c.V0);
            L13: 
            c.V1 = a.ReadU16(c.S1+44);
        }
        // Shared tail for every call that did not return early. Unless the step is 1, the function
        // pointers at 0x80040000-14304 and -14300 are called with (1, 0x20) and (1, 1).
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.A0 = 1;
        } else {
            c.A0 = 1;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0-14304);
            c.A1 = 0x20;
            c.RA = 0x801ddbc8;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0-14300);
            c.A1 = 1;
            c.RA = 0x801ddbe0;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 is the drawing base X: X minus +134, then plus 1 when bit 256 is clear or minus 1
        // when set. Example: X=104, +134=4, clear gives 101. When set, 0xfffc is read unsigned, so
        // the subtraction wraps, but the low 16 bits equal X+4, and S4 only reaches memory through
        // 16-bit stores.
        c.A0 = a.ReadU16(c.S1+2);
        c.V1 = a.ReadU16(c.S1+134);
        c.V0 = a.ReadU16(c.S1+48);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0) {
            c.A0 = c.A0 - c.V1;
        } else {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1;
            goto L14;
        }
        c.S4 = c.A0 + 1;
        L14: 
        c.V1 = a.ReadU32(c.S1+100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        c.V0 = a.ReadU32(c.S0);
        // S3 is the angle at +132 sign-extended. Whether it is below 3585 is parked at SP+16 so
        // the value survives the rcos and rsin calls, which may change temporary registers.
        c.V1 = a.ReadU16(c.S1+132);
        if (c.V0 == 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T3 = ((int)c.S3 < 3585) ? 1U : 0U;
            a.WriteU32(c.SP+16, c.T3);
            // FP = (angle & 0x3ff) >> 4, in 0..63. S6 uses FP directly and S5 is FP+63, and
            // 0x7f-FP and 0x3f-FP are derived per node. Example: angle 3616 gives FP=34, S5=97 and
            // 0x7f-FP=93.
            c.V0 = c.V1 & 0x3ff;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 63;
            // Only nodes whose +50 bit 8 is clear are rewritten; nodes with the bit set keep last
            // call's values. The last node is not visited here.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S0+50);
                c.V0 = c.V0 & 8;
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16(c.S1+48);
                    c.V0 = c.V0 & 256;
                    if (c.V0 == 0) {
                        if (c.S2 != 0) {
                            c.V0 = 0x1000;
                        } else {
                            c.V0 = 0x1000;
                            // Node 0 pivots: S7 = S4 + 2*(rcos(S3)>>8), so if rcos returns 4096,
                            // S7 is S4+32. The other X edge is S7 minus (3*(rsin>>4))>>7, forced
                            // to S7+1 from angle 3969 upward. Later nodes in the same call reuse
                            // S7.
                            c.A0 = c.S3;
                            c.RA = 0x801ddc98;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            a.WriteU16(c.S0+32, (ushort)c.S7);
                            a.WriteU16(c.S0+8, (ushort)c.S7);
                            c.RA = 0x801ddcb8;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = a.ReadU16(c.S0+8);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 - c.V1;
                            a.WriteU16(c.S0+44, (ushort)c.V0);
                            a.WriteU16(c.S0+20, (ushort)c.V0);
                            c.V0 = ((int)c.S3 < 3969) ? 1U : 0U;
                            if (c.V0 == 0) {
                                c.V0 = a.ReadU16(c.S0+8);
                                c.V0 = c.V0 + 1;
                                a.WriteU16(c.S0+44, (ushort)c.V0);
                                a.WriteU16(c.S0+20, (ushort)c.V0);
                            }
                            // Below 3585 the bytes +12/+36 become 3 and +24/+48 become 0xd; at
                            // 3585 or above they become 4 and 0xc.
                            c.T3 = a.ReadU32(c.SP+16);
                            if (c.T3 != 0) {
                                c.V0 = 4;
                            } else {
                                c.V0 = 4;
                                a.WriteU8(c.S0+36, (byte)c.V0);
                                a.WriteU8(c.S0+12, (byte)c.V0);
                                c.V0 = 0xc;
                                goto L15;
                            }
                            c.V0 = 3;
                            a.WriteU8(c.S0+36, (byte)c.V0);
                            a.WriteU8(c.S0+12, (byte)c.V0);
                            c.V0 = 0xd;
                            L15: 
                            a.WriteU8(c.S0+48, (byte)c.V0);
                            a.WriteU8(c.S0+24, (byte)c.V0);
                            // At exactly 0x1000 the bytes +16..+18 and +40..+42 become 0x3f; at
                            // any other angle they become 0x7f-FP.
                            c.V0 = 0x1000;
                            if (c.S3 != c.V0) {
                                c.V0 = 0x7f;
                                goto L19;
                            }
                            c.V0 = 0x7f;
                            c.V0 = 0x3f;
                            goto L20;
                        }
                        // With bit 256 clear, later nodes (S2>0) span S4..S7 in X. Their bytes
                        // +4..+6 and +28..+30 take S6, or 0x3f when the angle is exactly 0x1000.
                        a.WriteU16(c.S0+32, (ushort)c.S4);
                        a.WriteU16(c.S0+8, (ushort)c.S4);
                        a.WriteU16(c.S0+44, (ushort)c.S7);
                        if (c.S3 != c.V0) {
                            a.WriteU16(c.S0+20, (ushort)c.S7);
                        } else {
                            a.WriteU16(c.S0+20, (ushort)c.S7);
                            c.V0 = 0x3f;
                            goto L16;
                        }
                        a.WriteU8(c.S0+5, (byte)c.S6);
                        a.WriteU8(c.S0+6, (byte)c.S6);
                        a.WriteU8(c.S0+4, (byte)c.S6);
                        a.WriteU8(c.S0+29, (byte)c.S6);
                        a.WriteU8(c.S0+30, (byte)c.S6);
                        a.WriteU8(c.S0+28, (byte)c.S6);
                        goto L21;
                    }
                    // Mirrored layout: later nodes span S7-1..S4 in X. Their +16..+18 and +40..+42
                    // bytes use 0x3f-FP, or 0x3f when the angle is exactly 0x800.
                    if (c.S2 != 0) {
                        c.V0 = c.S7 - 1;
                        goto L18;
                    }
                    c.V0 = c.S7 - 1;
                    // Mirrored node 0: +20/+44 get S7 and +8/+32 get S7 plus the rsin term. Below
                    // 2176, +8/+32 are instead overwritten with S7-1.
                    c.A0 = c.S3;
                    c.RA = 0x801ddd8c;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    a.WriteU16(c.S0+44, (ushort)c.S7);
                    a.WriteU16(c.S0+20, (ushort)c.S7);
                    c.RA = 0x801dddac;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = a.ReadU16(c.S0+20);
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S0+32, (ushort)c.V0);
                    a.WriteU16(c.S0+8, (ushort)c.V0);
                    // Below 2560, +12/+36 become 4 and +24/+48 become 0xc; above 2560 they become
                    // 3 and 0xd. At exactly 2560 neither branch writes, so those bytes keep their
                    // earlier values.
                    c.V0 = ((int)c.S3 < 2176) ? 1U : 0U;
                    if (c.V0 == 0) {
                        c.V0 = ((int)c.S3 < 2560) ? 1U : 0U;
                    } else {
                        c.V0 = ((int)c.S3 < 2560) ? 1U : 0U;
                        c.V0 = a.ReadU16(c.S0+20);
                        c.V0 = c.V0 - 1;
                        a.WriteU16(c.S0+32, (ushort)c.V0);
                        a.WriteU16(c.S0+8, (ushort)c.V0);
                        c.V0 = ((int)c.S3 < 2560) ? 1U : 0U;
                    }
                    if (c.V0 == 0) {
                        c.V0 = 4;
                    } else {
                        c.V0 = 4;
                        a.WriteU8(c.S0+36, (byte)c.V0);
                        a.WriteU8(c.S0+12, (byte)c.V0);
                        c.V0 = 0xc;
                        a.WriteU8(c.S0+48, (byte)c.V0);
                        a.WriteU8(c.S0+24, (byte)c.V0);
                    }
                    c.V0 = ((int)c.S3 < 2561) ? 1U : 0U;
                    if (c.V0 != 0) {
                        c.V0 = 0x800;
                    } else {
                        c.V0 = 0x800;
                        c.V0 = 3;
                        a.WriteU8(c.S0+36, (byte)c.V0);
                        a.WriteU8(c.S0+12, (byte)c.V0);
                        c.V0 = 0xd;
                        a.WriteU8(c.S0+48, (byte)c.V0);
                        a.WriteU8(c.S0+24, (byte)c.V0);
                        c.V0 = 0x800;
                    }
                    // At exactly 0x800 the bytes +4..+6 and +28..+30 take 0x7f; at other angles
                    // they take S5 (FP+63).
                    if (c.S3 != c.V0) {
                        c.V0 = 0x7f;
                        goto L17;
                    }
                    c.V0 = 0x7f;
                    L16: 
                    a.WriteU8(c.S0+5, (byte)c.V0);
                    a.WriteU8(c.S0+6, (byte)c.V0);
                    a.WriteU8(c.S0+4, (byte)c.V0);
                    a.WriteU8(c.S0+29, (byte)c.V0);
                    a.WriteU8(c.S0+30, (byte)c.V0);
                    a.WriteU8(c.S0+28, (byte)c.V0);
                    goto L21;
                    L17: 
                    a.WriteU8(c.S0+5, (byte)c.S5);
                    a.WriteU8(c.S0+6, (byte)c.S5);
                    a.WriteU8(c.S0+4, (byte)c.S5);
                    a.WriteU8(c.S0+29, (byte)c.S5);
                    a.WriteU8(c.S0+30, (byte)c.S5);
                    a.WriteU8(c.S0+28, (byte)c.S5);
                    goto L21;
                    L18: 
                    a.WriteU16(c.S0+32, (ushort)c.V0);
                    a.WriteU16(c.S0+8, (ushort)c.V0);
                    c.V0 = 0x800;
                    a.WriteU16(c.S0+44, (ushort)c.S4);
                    if (c.S3 != c.V0) {
                        a.WriteU16(c.S0+20, (ushort)c.S4);
                    } else {
                        a.WriteU16(c.S0+20, (ushort)c.S4);
                        c.V0 = 0x3f;
                        goto L20;
                    }
                    c.V0 = 0x3f;
                    L19: 
                    c.V0 = c.V0 - c.FP;
                    L20: 
                    a.WriteU8(c.S0+17, (byte)c.V0);
                    a.WriteU8(c.S0+18, (byte)c.V0);
                    a.WriteU8(c.S0+16, (byte)c.V0);
                    a.WriteU8(c.S0+41, (byte)c.V0);
                    a.WriteU8(c.S0+42, (byte)c.V0);
                    a.WriteU8(c.S0+40, (byte)c.V0);
                }
                L21: 
                c.S0 = a.ReadU32(c.S0);
                c.V0 = a.ReadU32(c.S0);
                if (c.V0 == 0) break;
                c.S2 = c.S2 + 1;
            }
            c.S2 = c.S2 + 1;
        }
        // Last node: +50 is 0x33 while +86 is non-zero and 0xa otherwise. +14 copies the entity's
        // +22 before +22 is updated below, so it lags one call behind.
        c.V0 = (uint)(short)a.ReadU16(c.S1+86);
        if (c.V0 != 0) {
            c.V0 = 0x33;
        } else {
            c.V0 = 0x33;
            c.V0 = 0xa;
        }
        a.WriteU16(c.S0+50, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1+22);
        a.WriteU16(c.S0+14, (ushort)c.V0);
        // +130 is a phase counter that gains 32 per call and is negated once the sign-extended sum
        // reaches 897. From 0: 0, 32, …, 896, then 928 becomes -928 and climbs back. |phase|>>8 is
        // 0..3, so +22 cycles over 0x245..0x248.
        c.V0 = a.ReadU16(c.S1+130);
        c.V1 = c.V0 + 32;
        c.V0 = c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 897) ? 1U : 0U;
        if (c.V0 != 0) {
            a.WriteU16(c.S1+130, (ushort)c.V1);
        } else {
            a.WriteU16(c.S1+130, (ushort)c.V1);
            c.V0 = 0 - c.V1;
            a.WriteU16(c.S1+130, (ushort)c.V0);
        }
        c.V0 = (uint)(short)a.ReadU16(c.S1+130);
        if ((int)c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 + 0x245;
        a.WriteU16(c.S1+22, (ushort)c.V0);
        // Writes four 16-bit cells into the buffer whose address is the word at 0x80070000+12420.
        // The table row at 0x80180000+10120 is picked by the low byte of +48 (16 bytes per row).
        // Its first four halfwords are used while +86 is non-zero, and its last four (A2+8, in the
        // loop after this branch) otherwise.
        c.V0 = (uint)(short)a.ReadU16(c.S1+86);
        c.A0 = a.ReadU8(c.S1+48);
        if (c.V0 == 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.A3 = 0x80070000;
            c.A3 = c.A3 + 12430;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 10120;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xffffffe8;
            while (true) {
                Interrupts.Poll(c, m);
                // Y offsets are -24, -8, +8 and +24 (A1 starts at -24 and gains 16). Row = (Y +
                // offset + halfword at A3+4), sign-extended to 16 bits then >>4, times the word at
                // A3+22. Column = (X + halfword at A3) the same way. The store goes to base +
                // (column + row*16)*2.
                c.V0 = a.ReadU16(c.S1+6);
                c.V1 = a.ReadU16(c.A3+4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = a.ReadU32(c.A3+22);
                c.V0 = (uint)((int)c.V0 >> 20);
                long t = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)t;
                c.HI = (uint)(t >> 32);
                c.A0 = a.ReadU16(c.A2);
                c.A2 = c.A2 + 2;
                c.S2 = c.S2 + 1;
                c.S4 = a.ReadU16(c.S1+2);
                c.V1 = a.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000;
                c.V1 = a.ReadU32(c.V1+12420);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.V0, (ushort)c.A0);
                // Exactly four passes, one per table halfword. After them the method skips the
                // second loop and goes to the exit.
                c.V0 = ((int)c.S2 < 4) ? 1U : 0U;
                if (c.V0 == 0) break;
                c.A1 = c.A1 + 16;
            }
            c.A1 = c.A1 + 16;
            goto L22;
        }
        c.A3 = 0x80070000;
        c.A3 = c.A3 + 12430;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 10120;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xffffffe8;
        while (true) {
            // Same four-cell write as above, reading the second half of the table row (A2+8)
            // because +86 is zero.
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S1+6);
            c.V1 = a.ReadU16(c.A3+4);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = a.ReadU32(c.A3+22);
            c.V0 = (uint)((int)c.V0 >> 20);
            long t = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)t;
            c.HI = (uint)(t >> 32);
            c.A0 = a.ReadU16(c.A2+8);
            c.A2 = c.A2 + 2;
            c.S2 = c.S2 + 1;
            c.S4 = a.ReadU16(c.S1+2);
            c.V1 = a.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1+12420);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = ((int)c.S2 < 4) ? 1U : 0U;
            if (c.V0 == 0) break;
            c.A1 = c.A1 + 16;
        }
        c.A1 = c.A1 + 16;
        L22: 
        c.RA = a.ReadU32(c.SP+60);
        c.FP = a.ReadU32(c.SP+56);
        c.S7 = a.ReadU32(c.SP+52);
        c.S6 = a.ReadU32(c.SP+48);
        c.S5 = a.ReadU32(c.SP+44);
        c.S4 = a.ReadU32(c.SP+40);
        c.S3 = a.ReadU32(c.SP+36);
        c.S2 = a.ReadU32(c.SP+32);
        c.S1 = a.ReadU32(c.SP+28);
        c.S0 = a.ReadU32(c.SP+24);
        c.SP = c.SP + 64;
    }
}
