/*
 * Collision and pickup routines that work on a CPU register context and emulated memory. Arguments
 * arrive in A0–A3 and results return in V0, and methods that make calls keep RA and S registers in
 * a stack frame they restore on exit. Several of them work on the record whose address is stored
 * at one shared global word, 15432 below the 2147942400 base. They read 16-bit fields at +2 and +6
 * and 32-bit fields at +8 and +12. Probes and other helpers are reached through Dispatcher.Call on
 * function pointers loaded from fixed addresses, and results come back in a buffer at SP+16.
 * RNO2_PrizeDropFall2 chains into RNO2_PrizeDropFall, and both collect routines update capped
 * counters before destroying the shared record.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_rno2 {
    /// <summary>
    /// Probes a chain of points that starts at the shared record's +2 and +6 halfwords. A0 points
    /// to pairs of 16-bit offsets, and A1 holds the pair count, read as a signed 16-bit value. Each
    /// first offset is added when the record's +8 word is negative and subtracted otherwise; second
    /// offsets always add, and both running sums carry over to the next pair. Example: start (100,
    /// 50), +8 negative, pairs (4, 0), (0, 8) probe (104, 50) and then (104, 58).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CheckFieldCollision(CpuContext c, IMemory m) {
        // The cast requires m to be a PSMemory, or it throws.
        PSMemory psMem = (PSMemory)m;
        c.V0=c.A1;
        c.A1=2147942400u;
        c.A1=psMem.ReadU32(c.A1-15432u);
        // The 88-byte frame holds RA and S0–S5 at the top, and the probe's result buffer at SP+16
        // below them.
        c.SP-=88;
        psMem.WriteU32(c.SP+80u, c.RA);
        psMem.WriteU32(c.SP+76u, c.S5);
        psMem.WriteU32(c.SP+72u, c.S4);
        psMem.WriteU32(c.SP+68u, c.S3);
        psMem.WriteU32(c.SP+64u, c.S2);
        psMem.WriteU32(c.SP+60u, c.S1);
        psMem.WriteU32(c.SP+56u, c.S0);
        // When this word is zero, nothing is probed. Otherwise its sign picks the direction of the
        // first offsets and which buffer halfword is applied on a hit.
        c.S3=psMem.ReadU32(c.A1+8u);
        if(c.S3==0u) {
            c.S0=c.A0;
        } else {
            c.S0=c.A0;
            // Shifting left and then arithmetic-right by 16 sign-extends the count, so a count of
            // 0 or a negative count skips the loop.
            c.V0<<=16;
            c.V0=(uint)((int)c.V0>>16);
            c.S1=psMem.ReadU16(c.A1+2u);
            c.S4=psMem.ReadU16(c.A1+6u);
            if((int)c.V0<=0) {
                c.S2=0u;
            } else {
                c.S2=0u;
                c.S5=c.V0;
                do {
                    // Interrupts are polled once per probed point.
                    Interrupts.Poll(c, m);
                    if((int)c.S3<0) {
                        c.V0=psMem.ReadU16(c.S0);
                        c.S0=c.S0 + 2u;
                        c.V0=c.S1 + c.V0;
                    } else {
                        c.V0=psMem.ReadU16(c.S0);
                        c.S0=c.S0 + 2u;
                        c.V0=c.S1 - c.V0;
                    }
                    c.S1=c.V0;
                    c.A0=c.S1<<16;
                    c.A0=(uint)((int)c.A0>>16);
                    // The probe writes its result buffer at SP+16. Its first word carries flag
                    // bits, and halfwords at buffer offsets 20 and 28 are read back on a hit.
                    c.A2=c.SP+16u;
                    c.A3=0u;
                    // S0 has already moved past the first offset, so this reads the second offset
                    // of the same pair.
                    c.A1=psMem.ReadU16(c.S0);
                    c.V0=2147745792u;
                    c.V0=psMem.ReadU32(c.V0-14404u);
                    c.A1=c.S4 + c.A1;
                    c.S4=c.A1;
                    c.A1<<=16;
                    c.A1=(uint)((int)c.A1>>16);
                    c.RA=2149298452u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1=psMem.ReadU32(c.SP+16u);
                    c.V0=c.V1 & 2;
                    // When bit 2 is clear there is no hit at this point, and the loop moves on to
                    // the next pair.
                    if(c.V0==0u) {
                        c.S0=c.S0 + 2u;
                    } else {
                        c.S0=c.S0 + 2u;
                        // When bit 32768 is also set, a hit at index 0 is ignored and the loop
                        // continues; at any later index it counts as an ordinary hit.
                        c.V0=c.V1 & 32768;
                        if(c.V0==0u) {
                            c.V0=c.S2<<16;
                        } else {
                            c.V0=c.S2<<16;
                            if(c.V0==0u) {
                                c.V0=c.S2 + 1u;
                                goto L0;
                            }
                            c.V0=c.S2 + 1u;
                        }
                        // On a hit the record is re-read through the global pointer, and its +2
                        // halfword is shifted by the buffer halfword at offset 28 (when +8 is
                        // negative) or at offset 20. The break means at most one correction is
                        // made per call.
                        if((int)c.S3<0) {
                            c.V0=2147942400u;
                            c.V0=psMem.ReadU32(c.V0-15432u);
                            c.A0=psMem.ReadU16(c.SP+44u);
                        } else {
                            c.V0=2147942400u;
                            c.V0=psMem.ReadU32(c.V0-15432u);
                            c.A0=psMem.ReadU16(c.SP+36u);
                        }
                        c.V1=psMem.ReadU16(c.V0+2u);
                        c.V1=c.V1 + c.A0;
                        psMem.WriteU16(c.V0+2u, (ushort)c.V1);
                        break;
                    }
                    c.V0=c.S2 + 1u;
                    L0:
                    c.S2=c.V0;
                    // The index and the count in S5 are compared as signed 16-bit values.
                    c.V0<<=16;
                    c.V0=(uint)((int)c.V0>>16);
                    c.V0=(uint)((int)c.V0<(int)c.S5 ? 1 : 0);
                } while(c.V0!=0u);
            }
        }
        c.RA=psMem.ReadU32(c.SP+80u);
        c.S5=psMem.ReadU32(c.SP+76u);
        c.S4=psMem.ReadU32(c.SP+72u);
        c.S3=psMem.ReadU32(c.SP+68u);
        c.S2=psMem.ReadU32(c.SP+64u);
        c.S1=psMem.ReadU32(c.SP+60u);
        c.S0=psMem.ReadU32(c.SP+56u);
        c.SP+=88;
    }

    /// <summary>
    /// Tests the box of record A0 against the global record at 13272 past the 2147942400 base and,
    /// depending on flag bits in A3, pushes that global record out. A1 and A2 are half-extents; the
    /// helper adds to them the halfwords at buffer offsets 20 and 24. V0 returns 0 for no overlap
    /// or no push and 1 after a push along +2. After a push along +6 it returns 2 or 4, or 0 when
    /// the low two bits of the word at 12076 past that base are nonzero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_GetPlayerCollisionWith(CpuContext c, IMemory m) {
        PSMemory psMem = (PSMemory)m;
        c.SP-=88;
        psMem.WriteU32(c.SP+76u, c.S5);
        c.S5=c.A1;
        psMem.WriteU32(c.SP+68u, c.S3);
        c.S3=c.A2;
        psMem.WriteU32(c.SP+64u, c.S2);
        psMem.WriteU32(c.SP+72u, c.S4);
        c.S4=2147942400u;
        c.S4=c.S4 + 13272u;
        psMem.WriteU32(c.SP+84u, c.RA);
        psMem.WriteU32(c.SP+80u, c.S6);
        psMem.WriteU32(c.SP+60u, c.S1);
        psMem.WriteU32(c.SP+56u, c.S0);
        c.S0=psMem.ReadU16(c.A0+2u);
        c.T0=psMem.ReadU16(c.A0+6u);
        c.S6=2147942400u;
        c.S6=psMem.ReadU32(c.S6+12076u);
        // Adding 32 and masking to 16 bits turns a signed range test into one unsigned compare.
        // The +2 value passes only when it lies in -32..288; otherwise V0 stays 0.
        c.V0=c.S0 + 32u;
        c.V0&=65535u;
        c.V0=(uint)(c.V0<321u ? 1 : 0);
        if(c.V0==0u) {
            c.S2=c.A3;
        } else {
            c.S2=c.A3;
            // The same trick applies to +6, which must lie in -384..384 or the method returns 0.
            c.V0=c.T0 + 384u;
            c.V0&=65535u;
            c.V0=(uint)(c.V0<769u ? 1 : 0);
            if(c.V0==0u) {
                c.V0=0u;
                goto L7;
            }
            c.V0=0u;
            // Deltas run from A0 to the global record. dy is the difference of the +6 fields minus
            // A0's +18. dx is the difference of the +2 fields minus A0's +16, or plus it when A0's
            // +20 halfword is nonzero.
            c.V0=2147942400u;
            c.V0=psMem.ReadU16(c.V0+13278u);
            c.V0-=c.T0;
            c.T0=c.V0;
            c.V0=2147942400u;
            c.V0=psMem.ReadU16(c.V0+13274u);
            c.V1=psMem.ReadU16(c.A0+20u);
            if(c.V1==0u) {
                c.A1=c.V0 - c.S0;
            } else {
                c.A1=c.V0 - c.S0;
                c.V0=psMem.ReadU16(c.A0+16u);
                c.S0=c.V0 + c.A1;
                goto L0;
            }
            c.V0=psMem.ReadU16(c.A0+16u);
            c.S0=c.A1 - c.V0;
            L0:
            c.V0=psMem.ReadU16(c.A0+18u);
            c.S1=c.T0 - c.V0;
            c.V0=2147745792u;
            c.V0=psMem.ReadU32(c.V0-14232u);
            c.A0=c.SP+16u;
            c.RA=2149298828u;
            Dispatcher.Call(c, m, c.V0);
            c.V0=c.S0<<16;
            // T2 collects side bits: 1 when dx is positive as a signed 16-bit value, and 2 when dy
            // is.
            c.A0=(uint)(0<(int)c.V0 ? 1 : 0);
            c.T2=c.A0;
            c.V0=psMem.ReadU16(c.SP+36u);
            c.V1=psMem.ReadU16(c.SP+40u);
            c.A1=c.S5 + c.V0;
            c.V0=c.S1<<16;
            if((int)c.V0<=0) {
                c.A2=c.S3 + c.V1;
            } else {
                c.A2=c.S3 + c.V1;
                c.T2=c.A0 | 2;
            }
            // T1 = dx + half-width and A3 = dy + half-height. Overlap requires each sum to lie in
            // 0..2×half-extent, and the unsigned 16-bit compares also reject negative sums, which
            // wrap to large values. Example: half-width 12 and dx 5 give T1 17, which is inside
            // 0..24.
            c.T1=c.S0 + c.A1;
            c.S0=c.T1;
            c.A3=c.S1 + c.A2;
            c.T0=c.A3;
            c.S5=c.A1 << 1;
            c.V0=c.S0 & 65535;
            c.A0=c.S5 & 65535;
            c.V0=(uint)(c.A0<c.V0 ? 1 : 0);
            if(c.V0!=0u) {
                c.S3=c.A2 << 1;
            } else {
                c.S3=c.A2 << 1;
                c.V1=c.T0 & 65535;
                c.V0=c.S3 & 65535;
                c.V0=(uint)(c.V0<c.V1 ? 1 : 0);
                if(c.V0!=0u) {
                    c.V0=0u;
                    goto L7;
                }
                c.V0=0u;
                // When T1 is exactly 0 or exactly 2×half-width, all of the +6 handling below is
                // skipped.
                c.V0=c.T1<<16;
                c.V0=(uint)((int)c.V0>>16);
                if(c.V0!=0u) {
                    if(c.V0==c.A0) {
                        c.V0=c.S2 & 4;
                    } else {
                        // Flag bit 4 is skipped when T2 is exactly 2 or the global +12 word is
                        // negative. Otherwise, when A3 is below 8, A3 is subtracted from the
                        // global +6 and from the halfword at 29838 past the 2148073472 base, and
                        // 65 is ORed into the word at 12064. V0 becomes 4 when the low two bits of
                        // the 12076 word are zero, else 0.
                        c.V0=c.S2 & 4;
                        if(c.V0==0u) {
                            c.V1=c.T2 & 65535;
                        } else {
                            c.V1=c.T2 & 65535;
                            c.V0=2u;
                            if(c.V1==c.V0) {
                                c.V0=c.S2 & 2;
                                goto L1;
                            }
                            c.V0=c.S2 & 2;
                            c.V0=psMem.ReadU32(c.S4 + 12u);
                            if((int)c.V0<0) {
                                c.V0=c.A3 << 16;
                            } else {
                                c.V0=c.A3 << 16;
                                c.V0=(uint)((int)c.V0>>16);
                                c.V0=(uint)((int)c.V0<8 ? 1 : 0);
                                if(c.V0==0u) {
                                    c.V0=c.S6 & 3;
                                } else {
                                    c.V0=c.S6 & 3;
                                    c.V0=(uint)(c.V0<1u ? 1 : 0);
                                    c.V0<<=2;
                                    c.A1=2148073472u;
                                    c.A1=c.A1 + 29838u;
                                    c.V1=psMem.ReadU16(c.S4 + 6u);
                                    c.A2=2147942400u;
                                    c.A2=c.A2 + 12064u;
                                    c.V1=c.V1- c.A3;
                                    psMem.WriteU16(c.S4 + 6u, (ushort)c.V1);
                                    c.V1=psMem.ReadU16(c.A1);
                                    c.A0=psMem.ReadU32(c.A2);
                                    c.V1=c.V1- c.A3;
                                    c.A0=c.A0 | 65;
                                    goto L5;
                                }
                            }
                        }
                        // Flag bit 2 applies only when dy is positive; when the global +12 word is
                        // positive, it also needs flag bit 16. A3 is recomputed as 2×half-height
                        // minus the earlier sum. If the result is below 16, it is added to the
                        // global +6 and its paired halfword, 66 is ORed in, and V0 is 2 or 0.
                        c.V0=c.S2 & 2;
                        L1:
                        if(c.V0==0u) {
                            c.V0=c.T2 & 2;
                        } else {
                            c.V0=c.T2 & 2;
                            if(c.V0==0u) {
                                c.V0=c.T0 << 16;
                                goto L2;
                            }
                            c.V0=c.T0 << 16;
                            c.V0=psMem.ReadU32(c.S4 + 12u);
                            if((int)c.V0<=0) {
                                c.A3=c.S3 - c.T0;
                            } else {
                                c.A3=c.S3 - c.T0;
                                c.V0=c.S2 & 16;
                                if(c.V0==0u) {
                                    c.V0=c.T0 << 16;
                                    goto L2;
                                }
                                c.V0=c.T0 << 16;
                            }
                            c.V0=c.A3 << 16;
                            c.V0=(uint)((int)c.V0>>16);
                            c.V0=(uint)((int)c.V0<16 ? 1 : 0);
                            if(c.V0==0u) {
                                // A recomputed A3 of 16 or more replaces T0, so the checks below
                                // use that value.
                                c.T0=c.A3;
                            } else {
                                c.T0=c.A3;
                                c.V0=c.S6 & 3;
                                c.V0=(uint)(c.V0<1u ? 1 : 0);
                                c.V0<<=1;
                                c.A1=2148073472u;
                                c.A1=c.A1 + 29838u;
                                c.V1=psMem.ReadU16(c.S4 + 6u);
                                c.A2=2147942400u;
                                c.A2=c.A2 + 12064u;
                                c.V1=c.A3 + c.V1;
                                psMem.WriteU16(c.S4 + 6u, (ushort)c.V1);
                                c.V1=psMem.ReadU16(c.A1);
                                c.A0=psMem.ReadU32(c.A2);
                                c.V1=c.A3 + c.V1;
                                c.A0=c.A0 | 66;
                                goto L5;
                            }
                        }
                    }
                }
                c.V0=c.T0 << 16;
                // A T0 of zero, a T0 equal to 2×half-height, or a clear flag bit 1 returns 0. Any
                // other case pushes along +2 and returns 1.
                L2:
                c.V1=(uint)((int)c.V0>>16);
                if(c.V1==0u) {
                    c.V0=c.S3 & 65535;
                    goto L6;
                }
                c.V0=c.S3 & 65535;
                if(c.V1==c.V0) {
                    c.V0=c.S2 & 1;
                    goto L6;
                }
                c.V0=c.S2 & 1;
                if(c.V0==0u) {
                    c.V0=c.T2 & 1;
                    goto L6;
                }
                c.V0=c.T2 & 1;
                // When dx is positive, the push is 2×half-width minus T1; it is added to the
                // global +2 and to the halfword at 29834, and 72 is ORed in. Otherwise T1 itself
                // is subtracted, and 68 is ORed in. Flag bit 8 caps a push of 3 or more at 2.
                // Example: T1 17 gives a push of 24-17=7, which becomes 2 under bit 8.
                if(c.V0==0u) {
                    c.A1=c.S5 - c.S0;
                } else {
                    c.A1=c.S5 - c.S0;
                    c.V0=c.S2 & 8;
                    if(c.V0==0u) {
                        c.S0=c.A1;
                    } else {
                        c.S0=c.A1;
                        c.V0=c.A1 << 16;
                        c.V0=(uint)((int)c.V0>>16);
                        c.V0=(uint)((int)c.V0<3 ? 1 : 0);
                        if(c.V0!=0u) {
                            c.V0=1u;
                            goto L3;
                        }
                        c.V0=1u;
                        c.S0=2u;
                    }
                    c.V0=1u;
                    L3:
                    c.A1=2148073472u;
                    c.A1=c.A1 + 29834u;
                    c.V1=psMem.ReadU16(c.S4 + 2u);
                    c.A2=2147942400u;
                    c.A2=c.A2 + 12064u;
                    c.V1=c.S0 + c.V1;
                    psMem.WriteU16(c.S4 + 2u, (ushort)c.V1);
                    c.V1=psMem.ReadU16(c.A1);
                    c.A0=psMem.ReadU32(c.A2);
                    c.V1=c.S0 + c.V1;
                    c.A0=c.A0 | 72;
                    goto L5;
                }
                c.V0=c.S2 & 8;
                if(c.V0==0u) {
                    c.V0=c.S0 << 16;
                } else {
                    c.V0=c.S0 << 16;
                    c.V0=(uint)((int)c.V0>>16);
                    c.V0=(uint)((int)c.V0<3 ? 1 : 0);
                    if(c.V0!=0u) {
                        c.V0=1u;
                        goto L4;
                    }
                    c.V0=1u;
                    c.S0=2u;
                }
                c.V0=1u;
                L4:
                c.A1=2148073472u;
                c.A1=c.A1 + 29834u;
                c.V1=psMem.ReadU16(c.S4 + 2u);
                c.A2=2147942400u;
                c.A2=c.A2 + 12064u;
                c.V1=c.V1- c.S0;
                psMem.WriteU16(c.S4 + 2u, (ushort)c.V1);
                c.V1=psMem.ReadU16(c.A1);
                c.A0=psMem.ReadU32(c.A2);
                c.V1=c.V1- c.S0;
                c.A0=c.A0 | 68;
                // This shared tail stores the adjusted halfword and the ORed word; V0 was already
                // set by the path that jumped here.
                L5:
                psMem.WriteU16(c.A1, (ushort)c.V1);
                psMem.WriteU32(c.A2, c.A0);
                goto L7;
            }
        }
        // Every rejection path arrives here and returns V0 = 0.
        L6:
        c.V0=0u;
        L7:
        c.RA=psMem.ReadU32(c.SP+84u);
        c.S6=psMem.ReadU32(c.SP+80u);
        c.S5=psMem.ReadU32(c.SP+76u);
        c.S4=psMem.ReadU32(c.SP+72u);
        c.S3=psMem.ReadU32(c.SP+68u);
        c.S2=psMem.ReadU32(c.SP+64u);
        c.S1=psMem.ReadU32(c.SP+60u);
        c.S0=psMem.ReadU32(c.SP+56u);
        c.SP+=88;
    }

    /// <summary>
    /// Calls RNO2_PreventEntityFromRespawning for record A0. It then destroys the record when bit 2
    /// of the byte at 31086 past the 2148073472 base is clear. Otherwise it rewrites the record's
    /// fields from the low 12 bits of its +48 halfword. Values below 128 are kept, +38 is set to 3,
    /// one address goes to +40, and +80 and +82 are cleared. Values of 128 or more lose 128, +38 is
    /// set to 10, and a different address is stored. Example: 4229 masks to 133, so +48 becomes 5.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BB500_rno2(CpuContext c, IMemory m) {
        PSMemory psMem = (PSMemory)m;
        c.SP-=24;
        psMem.WriteU32(c.SP+16u, c.S0);
        psMem.WriteU32(c.SP+20u, c.RA);
        // S0 keeps the record across both calls; A0 still holds it when the first call is made.
        c.S0=c.A0;
        c.RA=2149299476u; RNO2_PreventEntityFromRespawning(c, m);
        c.V0=2148073472u;
        c.V0=psMem.ReadU8(c.V0+31086u);
        c.V0=c.V0 & 2;
        if(c.V0==0u) {
            c.A0=c.S0;
            c.RA=2149299508u; DestroyEntity_rno2(c, m);
        } else {
            c.V0=psMem.ReadU16(c.S0+48u);
            c.A0=c.V0 & 4095;
            c.V0=c.A0;
            c.V1=c.V0;
            c.V0=(uint)(c.V1<128u ? 1 : 0);
            if(c.V0==0u) {
                // In the 128-or-more path this write is later overwritten with the value minus
                // 128.
                psMem.WriteU16(c.S0+48u, (ushort)c.V1);
            } else {
                psMem.WriteU16(c.S0+48u, (ushort)c.V1);
                c.V0=3u;
                psMem.WriteU16(c.S0+38u, (ushort)c.V0);
                c.V0=2149318656u;
                c.V0=c.V0- 17624u;
                psMem.WriteU32(c.S0+40u, c.V0);
                psMem.WriteU16(c.S0+82u, (ushort)0u);
                psMem.WriteU16(c.S0+80u, (ushort)0u);
                goto L0;
            }
            c.V1=c.A0 - 128u;
            c.V0=10u;
            psMem.WriteU16(c.S0+38u, (ushort)c.V0);
            c.V0=2149318656u;
            c.V0=c.V0- 15044u;
            psMem.WriteU32(c.S0+40u, c.V0);
            L0:
            c.V0=16u;
            psMem.WriteU16(c.S0+48u, (ushort)c.V1);
            // Both branches end by setting byte +109 to 16 and clearing +44.
            psMem.WriteU8(c.S0+109u, (byte)c.V0);
            psMem.WriteU16(c.S0+44u, (ushort)0u);
        }
        c.RA=psMem.ReadU32(c.SP+20u);
        c.S0=psMem.ReadU32(c.SP+16u);
        c.SP+=24;
    }
    /// <summary>
    /// Updates the shared record without making calls. While its +12 word is not negative, the
    /// signed step at +136 is added to the accumulator at +132, and the sum is copied to +8. The
    /// step's sign flips only when the sum lands exactly on 65536 or -65536, so +8 swings between
    /// those bounds. Example: a step of 4096 from 61440 reaches 65536, and the step becomes -4096.
    /// Afterwards +12 grows by 8192 while it is below 16384.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_PrizeDropFall(CpuContext c, IMemory m) {
        PSMemory psMem = (PSMemory)m;
        c.A0=2147942400u;
        c.A0=psMem.ReadU32(c.A0-15432u);
        c.V0=psMem.ReadU32(c.A0+12u);
        if((int)c.V0>=0) {
            c.V0=(uint)(short)psMem.ReadU16(c.A0+136u);
            c.V1=psMem.ReadU32(c.A0+132u);
            c.V1=c.V0 + c.V1;
            c.V0=65536u;
            psMem.WriteU32(c.A0+132u, c.V1);
            if(c.V1==c.V0) {
                psMem.WriteU32(c.A0+8u, c.V1);
            } else {
                psMem.WriteU32(c.A0+8u, c.V1);
                // As a signed 32-bit value, 4294901760 is -65536.
                c.V0=4294901760u;
                if(c.V1!=c.V0) goto L0;
            }
            c.V0=psMem.ReadU16(c.A0+136u);
            // Negating the 16-bit step reverses the direction of the swing.
            c.V0=0u - c.V0;
            psMem.WriteU16(c.A0+136u, (ushort)c.V0);
            L0:
            c.A0=2147942400u;
            c.A0=psMem.ReadU32(c.A0-15432u);
        }
        c.V1=psMem.ReadU32(c.A0+12u);
        // The check is made before adding, so 0 goes to 8192 and then 16384 and stays there, while
        // 12000 goes to 20192.
        c.V0=(uint)((int)c.V1<16384 ? 1 : 0);
        if(c.V0==0u) {
            c.V0=c.V1+ 8192u;
        } else {
            c.V0=c.V1+ 8192u;
            psMem.WriteU32(c.A0+12u, c.V0);
        }
    }
    /// <summary>
    /// Probes above and below the shared record, then either lets it fall or lands it; the low 16
    /// bits of A0 choose the mode. When +8 is negative, a probe 7 above +6 runs first, and a hit
    /// zeroes +12. The probe 7 below decides the rest. With no hit, func_801BA4BC runs, followed by
    /// RNO2_FallEntity (A0 nonzero) or RNO2_PrizeDropFall (A0 zero). A hit with A0 nonzero clears
    /// +8 and +12 and moves the record; a hit with A0 zero does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_PrizeDropFall2(CpuContext c, IMemory m) {
        PSMemory psMem = (PSMemory)m;
        c.V1=2147942400u;
        c.V1=psMem.ReadU32(c.V1-15432u);
        c.SP-=64;
        psMem.WriteU32(c.SP+60u, c.RA);
        psMem.WriteU32(c.SP+56u, c.S0);
        c.V0=psMem.ReadU32(c.V1+8u);
        if((int)c.V0>=0) {
            c.S0=c.A0;
        } else {
            c.S0=c.A0;
            c.A2=c.SP+16u;
            c.A3=0u;
            // Each probe passes the record's +2 and +6 as signed 16-bit values, with A3 = 0 and
            // the buffer at SP+16.
            c.A0=(uint)(short)psMem.ReadU16(c.V1+2u);
            c.A1=(uint)(short)psMem.ReadU16(c.V1+6u);
            c.V0=2147745792u;
            c.V0=psMem.ReadU32(c.V0-14404u);
            c.A1=c.A1- 7u;
            c.RA=2149299844u;
            Dispatcher.Call(c, m, c.V0);
            c.V0=psMem.ReadU32(c.SP+16u);
            // Mask 5 counts either result bit 1 or bit 4 as a hit.
            c.V0=c.V0 & 5;
            if(c.V0==0u) {
                c.A2=c.SP+16u;
                goto L0;
            }
            c.A2=c.SP+16u;
            c.V0=2147942400u;
            c.V0=psMem.ReadU32(c.V0-15432u);
            psMem.WriteU32(c.V0+12u, 0u);
        }
        c.A2=c.SP+16u;
        L0:
        c.V0=2147942400u;
        c.V0=psMem.ReadU32(c.V0-15432u);
        c.A3=0u;
        c.A0=(uint)(short)psMem.ReadU16(c.V0+2u);
        c.A1=(uint)(short)psMem.ReadU16(c.V0+6u);
        c.V0=2147745792u;
        c.V0=psMem.ReadU32(c.V0-14404u);
        c.A1=c.A1+ 7u;
        c.RA=2149299924u;
        Dispatcher.Call(c, m, c.V0);
        c.V0=c.S0 & 65535;
        if(c.V0!=0u) {
            c.V0=psMem.ReadU32(c.SP+16u);
            c.V0=c.V0 & 5;
            if(c.V0==0u) {
                c.RA=2149299964u; func_801BA4BC(c, m);
                c.RA=2149299972u; RNO2_FallEntity(c, m);
            } else {
                c.A0=2147942400u;
                c.A0=psMem.ReadU32(c.A0-15432u);
                psMem.WriteU32(c.A0+8u, 0u);
                psMem.WriteU32(c.A0+12u, 0u);
                c.V0=psMem.ReadU32(c.SP+16u);
                c.V0=c.V0 & 4;
                if(c.V0!=0u) {
                    // With result bit 4, 8192 is added to the 32-bit word at +4; otherwise the
                    // buffer halfword at offset 24 is added to +6.
                    c.V0=psMem.ReadU32(c.A0+4u);
                    c.V0=c.V0+ 8192u;
                    psMem.WriteU32(c.A0+4u, c.V0);
                } else {
                    c.V0=psMem.ReadU16(c.A0+6u);
                    c.V1=psMem.ReadU16(c.SP+40u);
                    c.V0=c.V0 + c.V1;
                    psMem.WriteU16(c.A0+6u, (ushort)c.V0);
                }
            }
        } else {
            c.V0=psMem.ReadU32(c.SP+16u);
            c.V0=c.V0 & 5;
            if(c.V0==0u) {
                c.RA=2149300092u; func_801BA4BC(c, m);
                c.RA=2149300100u; RNO2_PrizeDropFall(c, m);
            }
        }
        c.RA=psMem.ReadU32(c.SP+60u);
        c.S0=psMem.ReadU32(c.SP+56u);
        c.SP+=64;
    }

    /// <summary>
    /// Calls the function pointer 14372 below the 2147745792 base with 1658. It then adds the
    /// signed byte at 6008 + (A0 &amp; 0xFFFF) past the 2149056512 base to the word at 31656 past
    /// the 2148073472 base. The sum is clamped, by a signed compare, to the word at 31660, and then
    /// the shared record is destroyed. Example: 48 plus 5 with a limit of 50 stores 50.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CollectHeart(CpuContext c, IMemory m) {
        PSMemory psMem = (PSMemory)m;
        c.SP-=24;
        psMem.WriteU32(c.SP+16u, c.S0);
        c.S0=c.A0;
        c.V0=2147745792u;
        c.V0=psMem.ReadU32(c.V0-14372u);
        psMem.WriteU32(c.SP+20u, c.RA);
        c.A0=1658u;
        c.RA=2149300152u;
        Dispatcher.Call(c, m, c.V0);
        c.A1=2148073472u;
        c.A1=c.A1 + 31656u;
        c.S0&=65535;
        c.At=2149056512u;
        c.At=c.At + c.S0;
        c.V0=(uint)(sbyte)psMem.ReadU8(c.At+6008u);
        c.V1=psMem.ReadU32(c.A1);
        c.A0=2148073472u;
        c.A0=psMem.ReadU32(c.A0+31660u);
        c.V0=c.V0 + c.V1;
        psMem.WriteU32(c.A1, c.V0);
        c.V0=(uint)((int)c.A0<(int)c.V0 ? 1 : 0);
        if(c.V0!=0u) {
            psMem.WriteU32(c.A1, c.A0);
        }
        c.A0=2147942400u;
        c.A0=psMem.ReadU32(c.A0-15432u);
        c.RA=2149300228u; DestroyEntity_rno2(c, m);
        c.RA=psMem.ReadU32(c.SP+20u);
        c.S0=psMem.ReadU32(c.SP+16u);
        c.SP+=24;
    }

    /// <summary>
    /// Calls the same function pointer with 1705 and adds entry (A0 - 2) &amp; 0xFFFF of the word
    /// table at 5864 to the word at 31728, so A0 = 2 selects entry 0. If the word at 29712 is
    /// nonzero, the pointer 14412 below the base is called with the word at 29716, and the flag
    /// word is cleared. RNO2_BottomCornerText then receives the same entry from the table at 5824
    /// with A1 = 1, and the shared record is destroyed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CollectGold(CpuContext c, IMemory m) {
        PSMemory psMem = (PSMemory)m;
        c.SP-=32;
        psMem.WriteU32(c.SP+16u, c.S0);
        c.S0=c.A0;
        c.V0=2147745792u;
        c.V0=psMem.ReadU32(c.V0-14372u);
        c.A0=1705u;
        psMem.WriteU32(c.SP+24u, c.RA);
        psMem.WriteU32(c.SP+20u, c.S1);
        c.RA=2149300284u;
        Dispatcher.Call(c, m, c.V0);
        c.S0=c.S0 - 2u;
        c.A1=983040u;
        c.A0=2148073472u;
        c.A0=c.A0 + 31728u;
        c.S0&=65535;
        // S1 is the byte offset of the entry, and it is reused for both tables.
        c.S1=c.S0 << 2;
        c.V0=psMem.ReadU32(c.A0);
        c.At=2149056512u;
        c.At=c.At + c.S1;
        c.V1=psMem.ReadU32(c.At+5864u);
        // 983040 | 16959 = 999999, which is the clamp limit for the sum.
        c.A1=c.A1 | 16959;
        c.V0=c.V0 + c.V1;
        psMem.WriteU32(c.A0, c.V0);
        c.V0=(uint)((int)c.A1<(int)c.V0 ? 1 : 0);
        if(c.V0!=0u) {
            psMem.WriteU32(c.A0, c.A1);
        }
        c.S0=2148073472u;
        c.S0=c.S0 + 29712u;
        c.V0=psMem.ReadU32(c.S0);
        if(c.V0!=0u) {
            c.A0=2148073472u;
            c.A0=psMem.ReadU32(c.A0+29716u);
            c.V0=2147745792u;
            c.V0=psMem.ReadU32(c.V0-14412u);
            c.RA=2149300404u;
            Dispatcher.Call(c, m, c.V0);
            // Once this word is cleared, a later call skips this step unless the word is set
            // again.
            psMem.WriteU32(c.S0, 0u);
        }
        c.At=2149056512u;
        c.At=c.At + c.S1;
        c.A0=psMem.ReadU32(c.At+5824u);
        c.A1=1u;
        c.RA=2149300428u; RNO2_BottomCornerText(c, m);
        c.A0=2147942400u;
        c.A0=psMem.ReadU32(c.A0-15432u);
        c.RA=2149300444u; DestroyEntity_rno2(c, m);
        c.RA=psMem.ReadU32(c.SP+24u);
        c.S1=psMem.ReadU32(c.SP+20u);
        c.S0=psMem.ReadU32(c.SP+16u);
        c.SP+=32;
    }
}
