/*
 * Implements entity routines that work on records passed by address in A0, using an emulated
 * register context and memory. The first routine moves an entity, then checks for collisions
 * through a callback whose address is read from memory. It probes twice, updates the record's
 * words, and packs the result into one byte. Two update routines do one-time setup while the
 * halfword at +44 is zero; after that they advance the entity and eventually destroy it. Another
 * routine rebuilds a destination record from an id and a source record, and the last spawns six
 * children from the record whose pointer is stored in a global word. Every routine saves the S
 * registers and RA it uses in a frame taken from SP, restores them before returning, and sets RA
 * before each call.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc4_no1(CpuContext c, IMemory m) {
        // The same memory object is cast to PSMemory for its typed reads and writes; the cast
        // throws if m is some other IMemory implementation.
        PSMemory a = (PSMemory)m;
        // Reserves an 88-byte frame: S0–S5 and RA are saved at offsets 56–80, and the area from
        // SP+16 is the buffer that the collision callback fills.
        c.SP -= 88;
        a.WriteU32(c.SP + 56, c.S0);
        // The A0 argument is kept in S0 so it survives MoveEntity, which receives A0 unchanged;
        // afterwards only its low two bits are used, as the case selector.
        c.S0 = c.A0;
        a.WriteU32(c.SP + 80, c.RA);
        a.WriteU32(c.SP + 76, c.S5);
        a.WriteU32(c.SP + 72, c.S4);
        a.WriteU32(c.SP + 68, c.S3);
        a.WriteU32(c.SP + 64, c.S2);
        a.WriteU32(c.SP + 60, c.S1);
        c.RA = 0x801C88C8;
        MoveEntity_no1(c, m);
        // S2, S4 and S5 start at zero so that paths skipping the second probe add nothing from
        // them to the packed result; S1 also stays zero when the first probe finds nothing.
        c.S2 = 0;
        c.S4 = 0;
        c.S5 = 0;
        // Selects one of four cases. Cases 0 and 1 change the halfword at +6 by +3 and −3, and
        // cases 2 and 3 change the halfword at +2 by +3 and −3; all four then follow the same
        // probe-twice pattern.
        c.S0 = c.S0 & 3;
        c.V1 = c.S0 & 0xFF;
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.S1 = 0;
        } else {
            c.S1 = 0;
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.A2 = c.SP + 16;
                    goto L0;
                }
                c.A2 = c.SP + 16;
                c.V0 = c.S1 & 0x8000;
                goto L12;
            }
            // Case 2 continues at L5 and case 3 at L6.
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.V0 = 3;
                goto L5;
            }
            c.V0 = 3;
            if (c.V1 == c.V0) {
                c.A2 = c.SP + 16;
                goto L6;
            }
            c.A2 = c.SP + 16;
            c.V0 = c.S1 & 0x8000;
            goto L12;
        // Case 0: adds 3 to the halfword at +6 of the record whose pointer is in the global word
        // and writes it back. It then calls the callback with A0 = halfword +2, A1 = the new +6,
        // A2 = the buffer at SP+16 and A3 = 0.
        L0:
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 - 15432);
            // S3 holds the address of the word that contains the callback's address, so each probe
            // in this case reads the callback through it again.
            c.S3 = 2147745792;
            c.S3 = c.S3 - 14404;
            c.A1 = a.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
            c.A1 = c.A1 + 3;
            a.WriteU16(c.V0 + 6, (ushort)c.A1);
            // Shifting left by 16 and then arithmetically right by 16 sign-extends the low
            // halfword, so a stored 0xFFFE is passed as −2 rather than 65534.
            c.A1 = c.A1 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C8958;
            Dispatcher.Call(c, m, c.V0);
            // A zero first word at SP+16 means the probe found nothing; that path continues after
            // the else block, updates the word at +0 and sets S2 = 128.
            c.V0 = a.ReadU32(c.SP + 16);
            if (c.V0 == 0) {
                c.A2 = c.SP + 16;
            } else {
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 - 15432);
                // On a hit, the halfword at SP+16 becomes S1, whose flag bits are tested at L12.
                // The halfword at SP+40 is added to +6, and a second probe runs at that value
                // minus 4.
                c.S1 = a.ReadU16(c.SP + 16);
                c.V1 = a.ReadU16(c.SP + 40);
                c.A1 = a.ReadU16(c.V0 + 6);
                c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
                c.A1 = c.A1 + c.V1;
                a.WriteU16(c.V0 + 6, (ushort)c.A1);
                c.A1 = c.A1 - 4;
                c.A1 = c.A1 << 16;
                c.V0 = a.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801C89A4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16);
                // Only bit value 2 of the second result matters. If it is clear, control goes
                // straight to the flag packing with S0 still equal to the case number and S2 = 0.
                c.V0 = c.V0 & 2;
                if (c.V0 == 0) {
                    c.V0 = c.S1 & 0x8000;
                    goto L12;
                }
                c.V0 = c.S1 & 0x8000;
                c.V1 = 2147942400;
                c.V1 = a.ReadU32(c.V1 - 15432);
                c.V0 = a.ReadU32(c.V1 + 8);
                // With S2 = 64, a positive +8 gives S0 = 2 and jumps to L4. Otherwise S0 = 3, +8
                // is negated, and L3 reloads it. Either way +12 ends as minus the absolute value
                // of +8 and +8 becomes 0: for example, +8 = −5 becomes 5, then +12 = −5.
                if ((int)c.V0 <= 0) {
                    c.S2 = 64;
                } else {
                    c.S2 = 64;
                    c.S0 = 2;
                    goto L4;
                }
                c.S0 = 3;
                c.V0 = 0 - c.V0;
                a.WriteU32(c.V1 + 8, c.V0);
                goto L3;
            }
            // When the probe finds nothing, S2 = 128 and the word at +8 is subtracted from the
            // word at +0. L1 then stores the absolute value of +8 in +12 and clears +8; S0 is 3
            // when +8 was positive and 2 otherwise.
            c.A0 = 2147942400;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.S2 = 128;
            c.V0 = a.ReadU32(c.A0);
            c.V1 = a.ReadU32(c.A0 + 8);
            c.A1 = a.ReadU32(c.A0 + 8);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) {
                a.WriteU32(c.A0, c.V0);
            } else {
                a.WriteU32(c.A0, c.V0);
                c.S0 = 3;
                goto L1;
            }
            c.S0 = 2;
            c.V0 = 0 - c.A1;
            a.WriteU32(c.A0 + 8, c.V0);
            goto L1;
        }
        // Case 1 mirrors case 0 with the signs flipped: +6 is lowered by 3, and a hit adds the
        // halfword at SP+48 and probes at that value plus 4. Here the hit path stores the absolute
        // value of +8 into +12, while the miss path stores its negation.
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.S3 = 2147745792;
        c.S3 = c.S3 - 14404;
        c.A1 = a.ReadU16(c.V0 + 6);
        c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
        c.A1 = c.A1 - 3;
        a.WriteU16(c.V0 + 6, (ushort)c.A1);
        c.A1 = c.A1 << 16;
        c.V0 = a.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C8A64;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16);
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
            goto L2;
        }
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.S1 = a.ReadU16(c.SP + 16);
        c.V1 = a.ReadU16(c.SP + 48);
        c.A1 = a.ReadU16(c.V0 + 6);
        c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
        c.A1 = c.A1 + c.V1;
        a.WriteU16(c.V0 + 6, (ushort)c.A1);
        c.A1 = c.A1 + 4;
        c.A1 = c.A1 << 16;
        c.V0 = a.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C8AB0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 2;
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x8000;
            goto L12;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = 2147942400;
        c.V1 = a.ReadU32(c.V1 - 15432);
        c.V0 = a.ReadU32(c.V1 + 8);
        if ((int)c.V0 <= 0) {
            c.S2 = 64;
        } else {
            c.S2 = 64;
            c.S0 = 2;
            goto L1;
        }
        c.S0 = 3;
        c.V0 = 0 - c.V0;
        a.WriteU32(c.V1 + 8, c.V0);
    // Moves the word at +8 into +12 unchanged and clears +8; every path that reaches L1 has
    // already made +8 non-negative.
    L1:
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.V1 = a.ReadU32(c.V0 + 8);
        a.WriteU32(c.V0 + 8, 0);
        a.WriteU32(c.V0 + 12, c.V1);
        goto L11;
    // The miss path of case 1 does the same subtraction from +0 as case 0's miss, but continues
    // into L3 and L4, which store a negated value.
    L2:
        c.A0 = 2147942400;
        c.A0 = a.ReadU32(c.A0 - 15432);
        c.S2 = 128;
        c.V0 = a.ReadU32(c.A0);
        c.V1 = a.ReadU32(c.A0 + 8);
        c.A1 = a.ReadU32(c.A0 + 8);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            a.WriteU32(c.A0, c.V0);
        } else {
            a.WriteU32(c.A0, c.V0);
            c.S0 = 3;
            goto L3;
        }
        c.S0 = 2;
        c.V0 = 0 - c.A1;
        a.WriteU32(c.A0 + 8, c.V0);
    // L3 reloads +8 after a possible negation; L4 expects that value in V0, clears +8 and writes
    // the negation to +12.
    L3:
        c.V1 = 2147942400;
        c.V1 = a.ReadU32(c.V1 - 15432);
        c.V0 = a.ReadU32(c.V1 + 8);
    L4:
        a.WriteU32(c.V1 + 8, 0);
        c.V0 = 0 - c.V0;
        a.WriteU32(c.V1 + 12, c.V0);
        goto L11;
    // Case 2 repeats the pattern on the halfword at +2: it is raised by 3 and passed as A0, while
    // +6 goes as A1. A hit adds the halfword at SP+36 and probes at that value minus 4, then tests
    // bit 0. The words at +4 and +12 take the roles of +0 and +8, and S0 becomes 0 or 1 instead of
    // 2 or 3.
    L5:
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.S3 = 2147745792;
        c.S3 = c.S3 - 14404;
        c.A0 = a.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
        c.A0 = c.A0 + 3;
        a.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = a.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801C8BA4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16);
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
        } else {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.S1 = a.ReadU16(c.SP + 16);
            c.V1 = a.ReadU16(c.SP + 36);
            c.A0 = a.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + c.V1;
            a.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 - 4;
            c.A0 = c.A0 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801C8BF0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.V0 = c.S1 & 0x8000;
                goto L12;
            }
            c.V0 = c.S1 & 0x8000;
            c.V1 = 2147942400;
            c.V1 = a.ReadU32(c.V1 - 15432);
            c.V0 = a.ReadU32(c.V1 + 12);
            if ((int)c.V0 <= 0) {
                c.S2 = 64;
            } else {
                c.S2 = 64;
                c.S0 = 0;
                goto L10;
            }
            c.S0 = 1;
            c.V0 = 0 - c.V0;
            a.WriteU32(c.V1 + 12, c.V0);
            goto L9;
        }
        c.A0 = 2147942400;
        c.A0 = a.ReadU32(c.A0 - 15432);
        c.S2 = 128;
        c.V0 = a.ReadU32(c.A0 + 4);
        c.V1 = a.ReadU32(c.A0 + 12);
        c.A1 = a.ReadU32(c.A0 + 12);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            a.WriteU32(c.A0 + 4, c.V0);
        } else {
            a.WriteU32(c.A0 + 4, c.V0);
            c.S0 = 1;
            goto L7;
        }
        c.S0 = 0;
        c.V0 = 0 - c.A1;
        a.WriteU32(c.A0 + 12, c.V0);
        goto L7;
    // Case 3 mirrors case 2: +2 is lowered by 3 and a hit adds SP+44 plus 4. A hit stores the
    // absolute value of +12 into +8, and the miss path L8 stores its negation.
    L6:
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.S3 = 2147745792;
        c.S3 = c.S3 - 14404;
        c.A0 = a.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
        c.A0 = c.A0 - 3;
        a.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = a.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801C8CAC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16);
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
            goto L8;
        }
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.S1 = a.ReadU16(c.SP + 16);
        c.V1 = a.ReadU16(c.SP + 44);
        c.A0 = a.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
        c.A0 = c.A0 + c.V1;
        a.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 = c.A0 + 4;
        c.A0 = c.A0 << 16;
        c.V0 = a.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801C8CF8;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x8000;
            goto L12;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = 2147942400;
        c.V1 = a.ReadU32(c.V1 - 15432);
        c.V0 = a.ReadU32(c.V1 + 12);
        if ((int)c.V0 <= 0) {
            c.S2 = 64;
        } else {
            c.S2 = 64;
            c.S0 = 0;
            goto L7;
        }
        c.S0 = 1;
        c.V0 = 0 - c.V0;
        a.WriteU32(c.V1 + 12, c.V0);
    // Moves +12 into +8 unchanged and clears +12.
    L7:
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.V1 = a.ReadU32(c.V0 + 12);
        a.WriteU32(c.V0 + 12, 0);
        a.WriteU32(c.V0 + 8, c.V1);
        goto L11;
    L8:
        c.A0 = 2147942400;
        c.A0 = a.ReadU32(c.A0 - 15432);
        c.S2 = 128;
        c.V0 = a.ReadU32(c.A0 + 4);
        c.V1 = a.ReadU32(c.A0 + 12);
        c.A1 = a.ReadU32(c.A0 + 12);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            a.WriteU32(c.A0 + 4, c.V0);
        } else {
            a.WriteU32(c.A0 + 4, c.V0);
            c.S0 = 1;
            goto L9;
        }
        c.S0 = 0;
        c.V0 = 0 - c.A1;
        a.WriteU32(c.A0 + 12, c.V0);
    L9:
        c.V1 = 2147942400;
        c.V1 = a.ReadU32(c.V1 - 15432);
        c.V0 = a.ReadU32(c.V1 + 12);
    // Clears +12 and writes the negation of V0 into +8.
    L10:
        a.WriteU32(c.V1 + 12, 0);
        c.V0 = 0 - c.V0;
        a.WriteU32(c.V1 + 8, c.V0);
    // Joining point for the paths that did the full update; V0 is recomputed from S1 so that L12
    // tests the same bit whichever route reached it.
    L11:
        c.V0 = c.S1 & 0x8000;
    // Packs the outcome into one byte: S0 (0..3) in bits 0–1, S4 in bits 2–3, S5 in bits 4–5 and
    // S2 in bits 6–7, so the additions never carry into each other. Later tests override earlier
    // ones: 0x8000, 0x1000 and 0x2000 set S4 to 4, 8 and 12, and 0x800 and 0x4000 set S5 to 32 and
    // 16.
    L12:
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x1000;
        } else {
            c.V0 = c.S1 & 0x1000;
            c.S4 = 4;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x2000;
        } else {
            c.V0 = c.S1 & 0x2000;
            c.S4 = 8;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x800;
        } else {
            c.V0 = c.S1 & 0x800;
            c.S4 = 12;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x4000;
        } else {
            c.V0 = c.S1 & 0x4000;
            c.S5 = 32;
        }
        if (c.V0 == 0) {
            c.V0 = c.S0 + c.S2;
        } else {
            c.V0 = c.S0 + c.S2;
            c.S5 = 16;
        }
        // Example: a case 1 hit with +8 positive and S1 = 0x1000 | 0x4000 gives S0 = 2, S2 = 64,
        // S4 = 8 and S5 = 16, so V0 = 90.
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 0xFF;
        // Restores the saved registers and the frame; V0 keeps the packed byte as the return
        // value.
        c.RA = a.ReadU32(c.SP + 80);
        c.S5 = a.ReadU32(c.SP + 76);
        c.S4 = a.ReadU32(c.SP + 72);
        c.S3 = a.ReadU32(c.SP + 68);
        c.S2 = a.ReadU32(c.SP + 64);
        c.S1 = a.ReadU32(c.SP + 60);
        c.S0 = a.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityIntenseExplosion_no1(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        // A zero halfword at +44 selects the setup branch; any other value runs the per-call
        // update.
        c.V0 = a.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            // Passes 2149056512 + 2384 in A0 to InitializeEntity, the same value that
            // InitializeUnkEntity's setup passes; the entity stays in S0.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2384;
            c.RA = 0x801C8E50;
            InitializeEntity_no1(c, m);
            c.V0 = 33136;
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 5;
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
            // If any of the bits 0xF0 of the halfword at +48 are set, +22 is replaced with 33173
            // and byte +24 with 16; otherwise +22 stays 33136 and +24 stays 48.
            c.V0 = a.ReadU16(c.S0 + 48);
            c.V1 = 48;
            c.V0 = c.V0 & 240;
            if (c.V0 == 0) {
                a.WriteU8(c.S0 + 24, (byte)c.V1);
            } else {
                a.WriteU8(c.S0 + 24, (byte)c.V1);
                c.V0 = 33173;
                a.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 16;
                a.WriteU8(c.S0 + 24, (byte)c.V0);
            }
            // A nonzero high byte of +48 becomes +36, and +36 is raised by 8 in either case.
            // Example: +48 = 0x0320 sets +36 to 3 and then 11, and the 0x20 bits select 33173 and
            // 16.
            c.V0 = a.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 65280;
            if (c.V0 == 0) {
                c.V0 = c.V0 >> 8;
            } else {
                c.V0 = c.V0 >> 8;
                a.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S0 + 36);
            c.V0 = c.V0 + 8;
            a.WriteU16(c.S0 + 36, (ushort)c.V0);
        } else {
            // Each later call increments +82 and subtracts 16384 from the word at +4. +86 advances
            // only when the new count is even, so it moves at half the rate.
            c.V0 = a.ReadU16(c.S0 + 82);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 82, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0 + 4);
            c.V1 = a.ReadU16(c.S0 + 82);
            c.V0 = c.V0 - 16384;
            c.V1 = c.V1 & 1;
            if (c.V1 != 0) {
                a.WriteU32(c.S0 + 4, c.V0);
            } else {
                a.WriteU32(c.S0 + 4, c.V0);
                c.V0 = a.ReadU16(c.S0 + 86);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
            // +82 is read as signed; the entity is destroyed on the call that brings it to 37 or
            // more, for example from 36 to 37.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 82);
            c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801C8F0C;
                DestroyEntity_no1(c, m);
            }
        }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeUnkEntity_no1(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        // Setup ends by incrementing +44, so later calls that see a nonzero +44 take the update
        // branch.
        c.V0 = a.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2384;
            c.RA = 0x801C8F50;
            InitializeEntity_no1(c, m);
            c.V0 = 240;
            a.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = 416;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            a.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 8;
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
            // Raises +36 by 16; +22 takes the halfword at +48 if that is nonzero, and 33120
            // otherwise.
            c.V0 = a.ReadU16(c.S0 + 36);
            c.V1 = a.ReadU16(c.S0 + 48);
            c.V0 = c.V0 + 16;
            if (c.V1 == 0) {
                a.WriteU16(c.S0 + 36, (ushort)c.V0);
            } else {
                a.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 48);
                a.WriteU16(c.S0 + 22, (ushort)c.V0);
                goto L0;
            }
            c.V0 = 33120;
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
        L0:
            c.V0 = a.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
        } else {
            // The update runs MoveEntity with the entity still in A0, then AnimateEntity with
            // 2149056512 + 9216 in A0 and the entity in A1; a zero V0 from AnimateEntity destroys
            // the entity.
            c.RA = 0x801C8FB8;
            MoveEntity_no1(c, m);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 9216;
            c.A1 = c.S0;
            c.RA = 0x801C8FC8;
            AnimateEntity_no1(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801C8FD8;
                DestroyEntity_no1(c, m);
            }
        }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MakeEntityFromId_no1(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // A0 is an id kept in S0, A1 a source record kept in S2, and A2 the destination record
        // kept in S1.
        c.SP -= 32;
        a.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 28, c.RA);
        // The destination goes to DestroyEntity first, so every field written below is set after
        // whatever that call does to the record.
        c.A0 = c.S1;
        c.RA = 0x801C9014;
        DestroyEntity_no1(c, m);
        a.WriteU16(c.S1 + 38, (ushort)c.S0);
        // The id is masked to 16 bits and multiplied by 4 to index a table of words at 2149056512
        // + 1980. Id 3 reads the word at 2149056512 + 1992, which is stored in the destination's
        // +40.
        c.S0 = c.S0 & 65535;
        c.S0 = c.S0 << 2;
        c.At = 2149056512;
        c.At = c.At + c.S0;
        c.V0 = a.ReadU32(c.At + 1980);
        a.WriteU32(c.S1 + 40, c.V0);
        // Copies the halfwords at +2, +6, +90, +36 and +84 from source to destination; the V1
        // setup placed between these copies is used only for +52.
        c.V0 = a.ReadU16(c.S2 + 2);
        a.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 6);
        a.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 90);
        a.WriteU16(c.S1 + 90, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 36);
        // +52 receives 3439329280 with bit 8192 set.
        c.V1 = 3439329280;
        a.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 84);
        c.V1 = c.V1 | 8192;
        a.WriteU32(c.S1 + 52, c.V1);
        a.WriteU16(c.S1 + 84, (ushort)c.V0);
        // If the source's +22 has bit 0x8000 set, the destination's +22 comes from the source's
        // +106; otherwise the source's +22 is copied directly.
        c.V1 = a.ReadU16(c.S2 + 22);
        c.V0 = c.V1 & 32768;
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.S2 + 106);
            a.WriteU16(c.S1 + 22, (ushort)c.V0);
        } else {
            a.WriteU16(c.S1 + 22, (ushort)c.V1);
        }
        c.RA = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MakeExplosions_no1(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 48;
        a.WriteU32(c.SP + 40, c.RA);
        a.WriteU32(c.SP + 36, c.S5);
        a.WriteU32(c.SP + 32, c.S4);
        a.WriteU32(c.SP + 28, c.S3);
        a.WriteU32(c.SP + 24, c.S2);
        a.WriteU32(c.SP + 20, c.S1);
        a.WriteU32(c.SP + 16, c.S0);
        c.RA = 0x801C90D8;
        // Calls the routine at 2149325296 twice; the low two bits of the first result become S4,
        // which is written to every child's byte +132.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296U);
        c.S4 = c.V0 & 3;
        c.RA = 0x801C90E0;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296U);
        // The low four bits of the second result, times 256, minus 2048, give S3 in −2048..1792 in
        // steps of 256. For example, 5 gives 1280 − 2048 = −768, stored at +128 as the halfword
        // 0xFD00.
        c.V0 = c.V0 & 15;
        c.V0 = c.V0 << 8;
        c.S3 = c.V0 - 2048;
        c.S1 = 0;
        // S2 is the fixed address 2148007936 − 10152, passed as A0 to AllocEntity with S2 + 6016
        // as A1; S5 = 6 and S1 counts the iterations.
        c.S2 = 2148007936;
        c.S2 = c.S2 - 10152;
        c.S5 = 6;
        c.A0 = c.S2;
        // Makes exactly six allocation attempts. A null from AllocEntity skips that child but the
        // counter still advances, so fewer than six children may be created.
        while (true) {
            // Polls interrupts once per iteration, before allocating.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S2 + 6016;
            c.RA = 0x801C9108;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                c.A1 = 2147942400;
                c.A1 = a.ReadU32(c.A1 - 15432);
                c.A2 = c.S0;
                c.RA = 0x801C9124;
                // Each child is created from the record whose pointer is in the global word at
                // 2147942400 − 15432, with A0 = 2.
                CreateEntityFromEntity_no1(c, m);
                c.V0 = c.S5 - c.S1;
                // Byte +133 gets 6 − S1, so the children receive 6, 5, 4, 3, 2 and 1 in order; all
                // of them share the same +128 and +132 values.
                a.WriteU8(c.S0 + 133, (byte)c.V0);
                a.WriteU16(c.S0 + 128, (ushort)c.S3);
                a.WriteU8(c.S0 + 132, (byte)c.S4);
            }
            c.S1 = c.S1 + 1;
            c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            // A0 is reloaded each pass because it was set to 2 before CreateEntityFromEntity.
            c.A0 = c.S2;
        }
        c.A0 = c.S2;
        c.RA = a.ReadU32(c.SP + 40);
        c.S5 = a.ReadU32(c.SP + 36);
        c.S4 = a.ReadU32(c.SP + 32);
        c.S3 = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
    }
}
