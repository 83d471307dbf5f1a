/*
 * Runs one update of a two-level state machine for the object whose address arrives in A0 and
 * stays in S1 for the whole call. The halfword at +44 picks a phase through a jump table, and the
 * halfword at +46 is the step within that phase. Most phases pick their step through a second
 * table; the phase at L31 tests its step inline. The steps call shared helpers such as
 * func_801A3C38, RCEN_AnimateEntity and func_801A44C4, and they may spawn child objects. All state
 * is kept in the object's own memory between calls, so each call resumes from the stored phase and
 * step. Two global words can force the phase to 6 before dispatch or destroy the object
 * afterwards.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcen {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019B8A8(CpuContext c, IMemory m) {
        // The memory must be a PSMemory, because the cast throws InvalidCastException for any
        // other IMemory. All reads and writes below go through this view.
        PSMemory a = (PSMemory)m;
        // Loads a global flag word. Mask 4 is tested right away, and the same word is read again
        // at L44 for mask 8.
        c.V0 = 2149056512U;
        c.V0 = a.ReadU32(c.V0 + 1676U);
        // Opens a 56-byte frame and saves S1, RA, S3, S2 and S0 at offsets 36, 48, 44, 40 and 32.
        // L46 reads back the same offsets and adds 56 again, so these offsets and the frame size
        // must change together.
        c.SP = c.SP - 56U;
        a.WriteU32(c.SP + 36U, c.S1);
        // From here on, S1 is the object pointer. Every field offset below, such as +44, +46 or
        // +130, is relative to it.
        c.S1 = c.A0;
        a.WriteU32(c.SP + 48U, c.RA);
        a.WriteU32(c.SP + 44U, c.S3);
        a.WriteU32(c.SP + 40U, c.S2);
        c.V0 = c.V0 & 4U;
        // S0 is saved on both branches. The mask-4 branch also forces the phase to 6.
        if (c.V0 == 0U) {
            a.WriteU32(c.SP + 32U, c.S0);
        } else {
            a.WriteU32(c.SP + 32U, c.S0);
            // If the phase halfword at +44 is already 6, the helper is skipped and the step value
            // in V1 goes straight to the range check at L0.
            c.V1 = a.ReadU16(c.S1 + 44U);
            c.V0 = 6U;
            if (c.V1 == c.V0) {
                c.V0 = ((c.V1 < 7U) ? 1U : 0U);
                goto L0;
            }
            c.V0 = ((c.V1 < 7U) ? 1U : 0U);
            // Calls func_801A44C4 with 6 in A0. The phase is then read again below, so whatever
            // the helper stored at +44 is dispatched in this same call.
            c.A0 = 6U;
            c.RA = 2149169388U;
            func_801A44C4(c, m);
        }
        c.V1 = a.ReadU16(c.S1 + 44U);
        // Only phases 0 to 6 reach the jump table. A phase of 7 or more does nothing and goes
        // straight to the epilogue.
        c.V0 = ((c.V1 < 7U) ? 1U : 0U);
        L0: // L0
        if (c.V0 == 0U) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // Table entries are 4 bytes each. For phase 3, for example, the entry is read from the
            // table base plus 12.
            c.At = 2149187584U;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 24604U);
            uint funcAddress = c.V0;
            
            // The table word is a code address. The compare tree maps each known address to its
            // local label instead of making an indirect call.
            if (funcAddress <= 2149169700U) {
                if (funcAddress == 2149169432U) {
                    goto L1;
                } else if (funcAddress == 2149169460U) {
                    goto L2;
                } else if (funcAddress == 2149169700U) {
                    goto L7;
                }
            } else if (funcAddress <= 2149170780U) {
                if (funcAddress == 2149170016U) {
                    goto L10;
                } else if (funcAddress == 2149170780U) {
                    goto L19;
                }
            } else {
                if (funcAddress == 2149171476U) {
                    goto L31;
                } else if (funcAddress == 2149171996U) {
                    goto L37;
                }
            }
            // A table value that matches no label is handed to Dispatcher.Call, and the method
            // returns straight from there without reaching L46.
            Dispatcher.Call(c, m, c.V0);
            return;
            // Phase entry at L1. It calls a fixed routine through the dispatcher with a global
            // address in A0, clears the halfword at +60, calls func_801A44C4 with 1, and then
            // falls through into the step handling at L2.
            L1: // L1
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 1404U;
            c.RA = 2149169448U;
            Dispatcher.Call(c, m, 2149205396U);
            a.WriteU16(c.S1 + 60U, 0);                      // sh $zero,0x3C($s1)
            c.A0 = 1U;                                      // addiu $a0,$zero,0x1
            c.RA = 2149169460U;                             // jal         FUN_801A44C4
            func_801A44C4(c, m);
            // Step selection for this phase: step 1 jumps to the shared check below the block,
            // step 0 goes to L3, step 2 goes to L5, and any other step ends the call.
            L2: // L2
            c.V1 = a.ReadU16(c.S1 + 46U);                   // lhu $v1,0x2E($s1)
            c.V0 = 1U;                                      // addiu $v0,$zero,0x1
            if (c.V1 == c.V0) {
                c.V0 = ((c.V1 < 2U) ? 1U : 0U);             // slti $v0,$v1,0x2
            } else {
                c.V0 = ((c.V1 < 2U) ? 1U : 0U);             // slti $v0,$v1,0x2
                if (c.V0 != 0U) {
                    // 0xFFFA0000 is -393216 when read as a signed word. L3 stores it into +12 as
                    // the starting value that L5 later shrinks.
                    c.V0 = 0xFFFA0000U;                     // lui $v0,0xfffa
                    if (c.V1 == 0U) {
                        goto L3;
                    }
                    c.V0 = 0xFFFA0000U;                     // lui $v0,0xfffa
                    goto L46;
                }
                c.V0 = 2U;                                  // addiu $v0,$zero,0x2
                if (c.V1 != c.V0) {
                    goto L46;
                }
                goto L5;
                // Step 0 stores -393216 in +12. It then sets +86 to 104 if the parameter halfword
                // at +48 is nonzero, or to 93 if it is zero.
                L3: // L3
                c.V1 = a.ReadU16(c.S1 + 48U);               // lhu $v1,0x30($s1)
                if (c.V1 == 0U) {
                    a.WriteU32(c.S1 + 12U, c.V0);           // sw $v0,0xc($s1)
                } else {
                    a.WriteU32(c.S1 + 12U, c.V0);           // sw $v0,0xc($s1)
                    c.V0 = 104U;                            // addiu $v0,$zero,0x68
                    goto L4;
                }
                c.V0 = 93U;                                 // addiu $v0,$zero,0x5D
                L4:
                a.WriteU16(c.S1 + 86U, (ushort)c.V0);       // sh $v0,0x56($s1)
                // Calls func_801A9948 with 1746 in A0. It runs once, on the call that handles step
                // 0.
                c.A0 = 1746U;                               // addiu $a0,$zero,0x6D2
                c.RA = 2149169560U;
                func_801A9948(c, m);
                // The step becomes 1, and control falls out of the block into the step-1 code.
                // Step 0 therefore also runs the step-1 check once in the same call.
                c.V0 = a.ReadU16(c.S1 + 46U);               // lhu $v0,0x2E($s1)
                c.V0 = c.V0 + 1U;                           // addiu $v0,$v0,0x1
                a.WriteU16(c.S1 + 46U, (ushort)c.V0);       // sh $v0,0x2E($s1)
            }
            // Step 1 calls func_801A3C38 each time. It moves on to step 2 only once the signed
            // halfword at +6 is below 192; while +6 is 192 or more, the step stays at 1.
            c.RA = 2149169584U;                             // jal         func_801A3C38
            func_801A3C38(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 6U);       // lh $v0,0x6($s1)
            c.V0 = ((short)c.V0 < 192L) ? 1U : 0U;          // slti $v0,$v0,0xc0
            if (c.V0 == 0U) {
                goto L46;
            }
            c.V0 = a.ReadU16(c.S1 + 46U);                   // lhu $v0,0x2E($s1)
            c.V0 = c.V0 + 1U;                               // addiu $v0,$v0,0x1
            goto L25;
            // Step 2 shrinks the signed word at +12 by a sixteenth per call, using an arithmetic
            // shift. For example, -393216 loses -24576 and becomes -368640.
            L5: // L5
            c.RA = 2149169624U;                             // jal         func_801A3C38
            func_801A3C38(c, m);
            c.V0 = a.ReadU32(c.S1 + 12U);                   // lw $v0,0xc($s1)
            c.A0 = a.ReadU16(c.S1 + 48U);                   // lhu $a0,0x30($s1)
            c.V1 = (uint)((int)c.V0 >> 4);                  // sra $v1,$v0,0x4
            c.V0 = c.V0 - c.V1;                             // subu $v0,$v0,$v1
            if (c.A0 == 0U) {
                a.WriteU32(c.S1 + 12U, c.V0);               // sw $v0,0xc($s1)
            } else {
                a.WriteU32(c.S1 + 12U, c.V0);               // sw $v0,0xc($s1)
                // The animation data address depends on the parameter at +48: base+1868 if it is
                // nonzero, base+1816 if it is zero.
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 1868U;
                goto L6;
            }
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 1816U;
            L6: // L6
            c.A1 = c.S1;
            c.RA = 2149169680U;
            RCEN_AnimateEntity(c, m);
            // A nonzero result from RCEN_AnimateEntity keeps the step running. A zero result goes
            // to L30, which stores 2 in +60 and calls func_801A44C4 with 2.
            c.A2 = c.V0;
            if (c.A2 != 0U) {
                c.V0 = 2U;                                  // addiu $v0,$zero,0x2
                goto L46;
            }
            c.V0 = 2U;                                      // addiu $v0,$zero,0x2
            goto L30;
            // Phase entry at L7. On step 0 it starts the angle at +132 at 0, and it seeds +130
            // with 0x800 if +48 is nonzero or with 0 if it is zero. It also sets +86 to 43 and
            // moves to step 1, so the setup runs only once.
            L7: // L7
            c.V0 = a.ReadU16(c.S1 + 46U);                   // lhu $v0,0x2E($s1)
            if (c.V0 == 0U) {
                c.V0 = a.ReadU16(c.S1 + 48U);               // lhu $v0,0x30($s1)
                if (c.V0 == 0U) {
                    a.WriteU16(c.S1 + 132U, 0);             // sh $zero,0x84($s1)
                } else {
                    a.WriteU16(c.S1 + 132U, 0);             // sh $zero,0x84($s1)
                    c.V0 = 0x800U;
                    a.WriteU16(c.S1 + 130U, (ushort)c.V0);  // sh $v0,0x82($s1)
                    goto L8;
                }
                a.WriteU16(c.S1 + 130U, 0);                 // sh $zero,0x82($s1)
                L8:
                c.V0 = a.ReadU16(c.S1 + 46U);               // lhu $v0,0x2E($s1)
                c.V1 = 43U;                                 // addiu $v1,$zero,0x2B
                a.WriteU16(c.S1 + 86U, (ushort)c.V1);       // sh $v1,0x56($s1)
                c.V0 = c.V0 + 1U;                           // addiu $v0,$v0,0x1
                a.WriteU16(c.S1 + 46U, (ushort)c.V0);       // sh $v0,0x2E($s1)
            }
            // Every call reads another object through the pointer stored at +156. It targets a
            // point 32 below that object's +6, with the target's +2 offset by a cosine of the +132
            // angle. The offset is added when +48 is nonzero and subtracted when it is zero.
            c.S0 = a.ReadU32(c.S1 + 156U);                  // lw $s0,0x9c($s1)
            c.V1 = a.ReadU16(c.S1 + 48U);                   // lhu $v1,0x30($s1)
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 6U);       // lh $v0,0x6($s0)
            c.S2 = (uint)(short)a.ReadU16(c.S0 + 2U);       // lh $s2,0x2($s0)
            if (c.V1 == 0U) {
                c.S0 = c.V0 - 32U;                          // addiu $s0,$v0,-0x20
            } else {
                c.S0 = c.V0 - 32U;                          // addiu $s0,$v0,-0x20
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 132U); // lh $a0,0x84($s1)
                c.RA = 2149169804U;                         // jal         rcos
                SoTN_main.rcos(c, m);
                // The cosine is multiplied by 3, then by 16, then shifted right by 12, which is
                // 48/4096 in all. A cosine value of 4096 gives an offset of 48.
                c.V1 = c.V0 << 1;                           // sll $v1,$v0,0x1
                c.V1 = c.V1 + c.V0;                         // addu $v1,$v1,$v0
                c.V1 = c.V1 << 4;                           // sll $v1,$v1,0x4
                c.V1 = (uint)((int)c.V1 >> 12);             // sra $v1,$v1,0xc
                c.S2 = c.S2 + c.V1;                         // addu $s2,$s2,$v1
                goto L9;
            }
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 132U);     // lh $a0,0x84($s1)
            c.RA = 2149169840U;                             // jal         rcos
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 1;                               // sll $v1,$v0,0x1
            c.V1 = c.V1 + c.V0;                             // addu $v1,$v1,$v0
            c.V1 = c.V1 << 4;                               // sll $v1,$v1,0x4
            c.V1 = (uint)((int)c.V1 >> 12);                 // sra $v1,$v1,0xc
            c.S2 = c.S2 - c.V1;                             // subu $s2,$s2,$v1
            L9:
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 6U);       // lh $a0,0x6($s1)
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 2U);       // lh $a1,0x2($s1)
            c.A0 = c.S0 - c.A0;                             // subu $a0,$s0,$a0
            c.A1 = c.S2 - c.A1;                             // subu $a1,$s2,$a1
            c.RA = 2149169880U;
            SoTN_main.ratan2(c, m);
            // func_8019A98C receives 48, the signed current angle at +130, and the new target
            // angle. Its result becomes the new +130 and also drives the trigonometry below.
            c.A0 = 48U;                                     // addiu $a0,$zero,0x30
            c.V0 = c.V0 << 16;                              // sll $v0,$v0,0x10
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 130U);     // lh $a1,0x82($s1)
            c.A2 = (uint)((int)c.V0 >> 16);                 // sra $a2,$v0,0x10
            c.RA = 2149169900U;                             // jal         FUN_8019a98c
            func_8019A98C(c, m);
            c.S2 = c.V0;
            c.S0 = c.S2 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);                 // sra $s0,$s0,0x10
            c.A0 = c.S0;
            c.RA = 2149169920U;                             // jal         rcos
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // rcos is scaled by 5, then shifted left 15 and right 12, which is times 40 in all. A
            // result of 4096 stores 163840 into +8, and the rsin result is scaled the same way
            // into +12.
            c.V1 = c.V0 << 2;                               // sll $v1,$v0,0x2
            c.V1 = c.V1 + c.V0;                             // addu $v1,$v1,$v0
            c.V1 = c.V1 << 15;                              // sll $v1,$v1,0xf
            c.V1 = (uint)((int)c.V1 >> 12);                 // sra $v1,$v1,0xc
            a.WriteU32(c.S1 + 8U, c.V1);                    // sw $v1,0x8($s1)
            c.RA = 2149169948U;                             // jal         rsin
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;                               // sll $v1,$v0,0x2
            c.V1 = c.V1 + c.V0;                             // addu $v1,$v1,$v0
            c.V1 = c.V1 << 15;                              // sll $v1,$v1,0xf
            c.V1 = (uint)((int)c.V1 >> 12);                 // sra $v1,$v1,0xc
            a.WriteU32(c.S1 + 12U, c.V1);                   // sw $v1,0xc($s1)
            a.WriteU16(c.S1 + 130U, (ushort)c.S2);          // sh $s2,0x82($s1)
            c.RA = 2149169976U;                             // jal         FUN_801a3c38
            func_801A3C38(c, m);
            // Advances the angle at +132 by 64 on every call. Because it is stored as a halfword,
            // it wraps at 65536.
            c.V0 = a.ReadU16(c.S1 + 132U);                  // lhu $v0,0x84($s1)
            c.A0 = 2149056512U;
            // The global word at base+1680 is loaded straight into A0. When it is nonzero,
            // func_801A44C4 receives that same value as its argument.
            c.A0 = a.ReadU32(c.A0 + 1680U);                 // lw $a0,0x690($a0)
            c.V0 = c.V0 + 64U;                              // addiu $v0,$v0,0x40
            if (c.A0 == 0U) {
                a.WriteU16(c.S1 + 132U, (ushort)c.V0);      // sh $v0,0x84($s1)
                goto L46;
            }
            a.WriteU16(c.S1 + 132U, (ushort)c.V0);          // sh $v0,0x84($s1)
            c.RA = 2149170008U;                             // jal         FUN_801a44c4
            func_801A44C4(c, m);
            goto L46;
            // Phase entry at L10. Steps 0 to 4 go through a second jump table that starts 32 bytes
            // after the phase table. Any higher step ends the call.
            L10: // L10
            c.V1 = a.ReadU16(c.S1 + 46U);                   // lhu $v1,0x2E($s1)
            c.V0 = (uint)(c.V1 < 5U ? 1 : 0);               // sltiu $v0,$v1,0x5
            if (c.V0 == 0U) {
                c.V0 = c.V1 << 2;                           // sll $v0,$v1,0x2
                goto L46;
            }
            c.V0 = c.V1 << 2;                               // sll $v0,$v1,0x2
            c.At = 2149187584U;                             // lui $at,0x801a
            c.At = c.At + c.V0;                             // addu $at,$at,$v0
            c.V0 = a.ReadU32(c.At - 24572U);                // lw $v0,-0x5ffc($at)
            funcAddress = c.V0;
            if (funcAddress <= 2149170116U) {
                if (funcAddress == 2149170060U) {
                    goto L11;
                } else if (funcAddress == 2149170116U) {
                    goto L12;
                }
            } else {
                if (funcAddress == 2149170292U) {
                    goto L13;
                } else if (funcAddress == 2149170620U) {
                    goto L17;
                } else if (funcAddress == 2149170652U) {
                    goto L18;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Step 0 runs the animation at base+1760 until RCEN_AnimateEntity returns zero. It
            // then calls the function pointer stored in a global word with 2112 in A0 and moves to
            // step 1.
            L11: // L11
            c.A0 = (uint)2149056512U;
            c.A0 = c.A0 + 1760U;
            c.A1 = c.S1;
            c.RA = 2149170076U;
            RCEN_AnimateEntity(c, m);
            if (c.V0 != 0U) {
                goto L46;
            }
            c.V0 = 2147745792U;
            c.V0 = a.ReadU32(c.V0 - 14372U);                // lw $v0,-0x3824($v0)
            c.A0 = 2112U;                                   // addiu $a0,$zero,0x840
            c.RA = 2149170104U;                             // jalr        $v0
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU16(c.S1 + 46U);                   // lhu $v0,0x2E($s1)
            c.V0 = c.V0 + 1U;                               // addiu $v0,$v0,0x1
            goto L25;
            // Chooses the object 188 bytes below this one if +48 is nonzero, or 188 bytes above it
            // if +48 is zero. Only that object's +6 is read here.
            L12: // L12
            c.V0 = a.ReadU16(c.S1 + 48U);                   // lhu $v0,0x30($s1)
            if (c.V0 != 0U) {
                c.S0 = c.S1 - 188U;
            } else {
                c.S0 = c.S1 - 188U;
                c.S0 = c.S1 + 188U;
            }
            // Two global signed halfwords give the base point. The +6 side of it is pushed 40 away
            // from the neighbour: minus 40 when the neighbour's +6 is smaller than this object's
            // own, plus 40 otherwise.
            c.S2 = 2147942400U;
            c.S2 = (uint)(short)a.ReadU16(c.S2 + 13274U);   // lh $s2,0x33DA($s2)
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 6U);       // lh $v1,0x6($s1)
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 6U);       // lh $v0,0x6($s0)
            c.S0 = 2147942400U;
            c.S0 = (uint)(short)a.ReadU16(c.S0 + 13278U);   // lh $s0,0x33DE($s0)
            c.A2 = ((short)c.V0 < (short)c.V1) ? 1U : 0U;   // slt $a2,$v0,$v1
            if (c.A2 != 0U) {
                c.S0 = c.S0 - 40U;
            } else {
                c.S0 = c.S0 + 40U;
            }
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 6U);       // lh $a0,0x6($s1)
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 2U);       // lh $a1,0x2($s1)
            c.A0 = c.S0 - c.A0;                             // subu $a0,$s0,$a0
            c.A1 = c.S2 - c.A1;                             // subu $a1,$s2,$a1
            c.RA = 2149170204U;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;                              // sll $s0,$v0,0x10
            c.S0 = (uint)((int)c.S0 >> 16);                 // sra $s0,$s0,0x10
            c.A0 = c.S0;
            // The raw ratan2 result is stored in +130, and the sign-extended copy in S0 feeds rcos
            // and rsin.
            a.WriteU16(c.S1 + 130U, (ushort)c.V0);          // sh $v0,0x82($s1)
            c.RA = 2149170224U;                             // jal         rcos
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Multiplies by 3, then shifts left 17 and right 12, which is times 96 in all. A value
            // of 4096 becomes 393216. The result goes into +8 for rcos and into +12 for rsin.
            c.V1 = c.V0 << 1;                               // sll $v1,$v0,0x1
            c.V1 = c.V1 + c.V0;                             // addu $v1,$v1,$v0
            c.V1 = c.V1 << 17;                              // sll $v1,$v1,0x11
            c.V1 = (uint)((int)c.V1 >> 12);                 // sra $v1,$v1,0xc
            a.WriteU32(c.S1 + 8U, c.V1);                    // sw $v1,0x8($s1)
            c.RA = 2149170252U;                             // jal         rsin
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;                               // sll $v1,$v0,0x1
            c.V1 = c.V1 + c.V0;                             // addu $v1,$v1,$v0
            c.V1 = c.V1 << 17;                              // sll $v1,$v1,0x11
            c.V0 = a.ReadU16(c.S1 + 46U);                   // lhu $v0,0x2E($s1)
            c.V1 = (uint)((int)c.V1 >> 12);                 // sra $v1,$v1,0xc
            a.WriteU32(c.S1 + 12U, c.V1);                   // sw $v1,0xc($s1)
            // Sets +60 to 3 and moves to step 2. The code then falls straight into L13, so the
            // step-2 work also runs on this call.
            c.V1 = 3U;                                      // addiu $v1,$zero,0x3
            a.WriteU16(c.S1 + 60U, (ushort)c.V1);           // sh $v1,0x3C($s1)
            c.V0 = c.V0 + 1U;                               // addiu $v0,$v0,0x1
            a.WriteU16(c.S1 + 46U, (ushort)c.V0);           // sh $v0,0x2E($s1)
            // Step 2 spawns a child only when the low three bits of a global counter word are
            // zero, which is one value in eight.
            L13:
            c.V0 = 2147745792U;
            c.V0 = a.ReadU32(c.V0 - 13928U);                // lw $v0,-0x3668($v0)
            c.V0 = c.V0 & 7U;                               // andi $v0,$v0,0x7
            if (c.V0 == 0U) {
                c.A0 = 2147942400U;
                c.A0 = c.A0 + 31320U;
                // RCEN_AllocEntity receives a start address in A0 and an end address 3008 bytes
                // later in A1. A zero result skips all the child setup.
                c.A1 = c.A0 + 3008U;
                c.RA = 2149170332U;
                RCEN_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0U) {
                    c.A0 = 27U;
                } else {
                    c.A0 = 27U;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149170356U;
                    // The child is built as type 27 from this object. It gets a back pointer to
                    // this object at +156, an angle of this object's +130 plus 2048, and this
                    // object's +36 plus 1 at its own +36.
                    RCEN_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16(c.S1 + 130U);          // lhu $v0,0x82($s1)
                    a.WriteU32(c.S0 + 156U, c.S1);          // sw $s1,0x9c($s0)
                    c.V0 = c.V0 + 2048U;                    // addiu $v0,$v0,0x800
                    a.WriteU16(c.S0 + 130U, (ushort)c.V0);  // sh $v0,0x82($s0)
                    c.V0 = a.ReadU16(c.S1 + 36U);           // lhu $v0,0x24($s1)
                    c.V0 = c.V0 + 1U;                       // addiu $v0,$v0,0x1
                    a.WriteU16(c.S0 + 36U, (ushort)c.V0);   // sh $v0,0x24($s0)
                }
            }
            // After func_801A3C38 runs, the halfwords at +2 and +6 are each added to a global
            // offset and checked against bounds. Every bound that is crossed snaps the halfword
            // back and sets A2 as a hit flag.
            c.RA = 2149170396U;
            func_801A3C38(c, m);
            c.A2 = 0U;
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 2U);       // lh $a0,0x2($s1)
            c.A1 = 2147942400U;
            c.A1 = (uint)(short)a.ReadU16(c.A1 + 12430U);   // lh $a1,0x308E($a1)
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 6U);       // lh $v1,0x6($s1)
            c.V0 = 2147942400U;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 12434U);   // lh $v0,0x3092($v0)
            c.S0 = c.V1 + c.V0;                             // addu $s0,$v1,$v0
            c.V0 = a.ReadU32(c.S1 + 8U);                    // lw $v0,0x8($s1)
            // The bound depends on the sign of +8. When +8 is positive, a sum of 489 or more pins
            // +2 so that the sum is 488, and +130 becomes 0x800. For example, with an offset of
            // 100 and +2 at 400, the sum is 500 and +2 becomes 388.
            if ((int)c.V0 <= 0) {
                c.S2 = c.A0 + c.A1;                         // addu $s2,$a0,$a1
            } else {
                c.S2 = c.A0 + c.A1;                         // addu $s2,$a0,$a1
                c.V0 = ((int)c.S2 < 489U) ? 1U : 0U;        // slti $v0,$s2,0x1e9
                if (c.V0 != 0U) {
                    c.V0 = 488U;                            // addiu $v0,$zero,0x1e8
                    goto L14;
                }
                c.V0 = 488U;                                // addiu $v0,$zero,0x1e8
                c.A2 = 1U;                                  // addiu $a2,$zero,0x1
                c.V0 = c.V0 - c.A1;                         // subu $v0,$v0,$a1
                a.WriteU16(c.S1 + 2U, (ushort)c.V0);        // sh $v0,0x2($s1)
                c.V0 = 0x800U;
                a.WriteU16(c.S1 + 130U, (ushort)c.V0);      // sh $v0,0x82($s1)
                goto L14;
            }
            // When +8 is zero or negative, a sum below 280 pins +2 so that the sum is exactly 280,
            // and +130 becomes 0.
            c.V0 = ((int)c.S2 < 280U) ? 1U : 0U;            // slti $v0,$s2,0x118
            if (c.V0 == 0U) {
                c.V0 = 280U;                                // addiu $v0,$zero,0x118
            } else {
                c.V0 = 280U;                                // addiu $v0,$zero,0x118
                c.A2 = 1U;                                  // addiu $a2,$zero,0x1
                c.V0 = c.V0 - c.A1;                         // subu $v0,$v0,$a1
                a.WriteU16(c.S1 + 2U, (ushort)c.V0);        // sh $v0,0x2($s1)
                a.WriteU16(c.S1 + 130U, 0);                 // sh $zero,0x82($s1)
            }
            // The same test is applied to +6 using the sign of +12. A positive +12 with a sum of
            // 473 or more pins the sum to 472 and sets +130 to 3072. A non-positive +12 with a sum
            // below 296 pins it to 296 and sets +130 to 1024.
            L14:
            c.V0 = a.ReadU32(c.S1 + 12U);                   // lw $v0,0xc($s1)
            if ((int)c.V0 <= 0) {
                c.V0 = ((int)c.S0 < 473) ? 1U : 0U;         // slti $v0,$s0,0x1d9
            } else {
                c.V0 = ((int)c.S0 < 473) ? 1U : 0U;         // slti $v0,$s0,0x1d9
                if (c.V0 != 0U) {
                    c.V0 = 3072U;
                    goto L16;
                }
                c.V0 = 3072U;
                c.A2 = 1U;                                  // addiu $a2,$zero,0x1
                c.V1 = 2147942400U;
                c.V1 = a.ReadU16(c.V1 + 12434U);            // lhu $v1,0x3092($v1)
                a.WriteU16(c.S1 + 130U, (ushort)c.V0);      // sh $v0,0x82($s1)
                c.V0 = 472U;                                // addiu $v0,$zero,0x1d8
                goto L15;
            }
            c.V0 = ((int)c.S0 < 296) ? 1U : 0U;             // slti $v0,$s0,0x128
            if (c.V0 == 0U) {
                c.V0 = 1024U;
                goto L16;
            }
            c.V0 = 1024U;
            c.A2 = 1U;                                      // addiu $a2,$zero,0x1
            c.V1 = 2147942400U;
            c.V1 = a.ReadU16(c.V1 + 12434U);                // lhu $v1,0x3092($v1)
            a.WriteU16(c.S1 + 130U, (ushort)c.V0);          // sh $v0,0x82($s1)
            c.V0 = 296U;                                    // addiu $v0,$zero,0x128
            L15:
            c.V0 = c.V0 - c.V1;                             // subu $v0,$v0,$v1
            a.WriteU16(c.S1 + 6U, (ushort)c.V0);            // sh $v0,0x6($s1)
            // A2 stays zero unless some bound was hit. Any hit advances the step, so the next call
            // starts L17.
            L16:
            if (c.A2 == 0U) {
                goto L46;
            }
            c.V0 = a.ReadU16(c.S1 + 46U);                   // lhu $v0,0x2E($s1)
            c.V0 = c.V0 + 1U;                               // addiu $v0,$v0,0x1
            goto L25;
            // Step 3 starts a countdown of 40 at +128, calls func_801A9948 with 1999, and falls
            // into step 4 in the same call.
            L17: // L17
            c.A0 = 1999U;                                   // addiu $a0,$zero,0x7CF
            c.V0 = 40U;                                     // addiu $v0,$zero,0x28
            a.WriteU16(c.S1 + 128U, (ushort)c.V0);          // sh $v0,0x80($s1)
            c.RA = 2149170636U;
            func_801A9948(c, m);
            c.V0 = a.ReadU16(c.S1 + 46U);                   // lhu $v0,0x2E($s1)
            c.V0 = c.V0 + 1U;                               // addiu $v0,$v0,0x1
            a.WriteU16(c.S1 + 46U, (ushort)c.V0);           // sh $v0,0x2E($s1)
            // A child is spawned when the countdown's low two bits are zero. Starting from 40, the
            // values checked run from 40 down to 1, so children spawn at 40, 36, and so on down to
            // 4, which is ten in all.
            L18:
            c.V0 = a.ReadU16(c.S1 + 128U);                  // lhu $v0,0x80($s1)
            c.V0 = c.V0 & 3U;                               // andi $v0,$v0,0x3
            if (c.V0 == 0U) {
                c.A0 = 2148007936U;
                c.A0 = c.A0 - 31208U;
                c.A1 = c.A0 + 15040U;
                c.RA = 2149170688U;
                RCEN_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0U) {
                    c.A0 = 28U;
                } else {
                    c.A0 = 28U;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149170712U;
                    RCEN_CreateEntityFromEntity(c, m);
                    // Each type-28 child gets 12 in its +48, this object's current +130 angle, and
                    // this object's +36 plus 1.
                    c.V1 = a.ReadU16(c.S1 + 130U);          // lhu $v1,0x82($s1)
                    c.V0 = 12U;                             // addiu $v0,$zero,0xc
                    a.WriteU16(c.S0 + 48U, (ushort)c.V0);   // sh $v0,0x30($s0)
                    a.WriteU16(c.S0 + 130U, (ushort)c.V1);  // sh $v1,0x82($s0)
                    c.V0 = a.ReadU16(c.S1 + 36U);           // lhu $v0,0x24($s1)
                    c.V0 = c.V0 + 1U;                       // addiu $v0,$v0,0x1
                    a.WriteU16(c.S0 + 36U, (ushort)c.V0);   // sh $v0,0x24($s0)
                }
            }
            c.V0 = a.ReadU16(c.S1 + 128U);                  // lhu $v0,0x80($s1)
            c.V0 = c.V0 - 1U;                               // addiu $v0,$v0,-0x1
            a.WriteU16(c.S1 + 128U, (ushort)c.V0);          // sh $v0,0x80($s1)
            // Only the low 16 bits of the decremented count are tested. When they reach zero, the
            // step ends through L30. A count that was already 0 wraps to 65535 and keeps running.
            c.V0 = c.V0 << 16;                              // sll $v0,$v0,0x10
            if (c.V0 != 0U) {
                c.V0 = 2U;                                  // addiu $v0,$zero,0x2
                goto L46;
            }
            c.V0 = 2U;                                      // addiu $v0,$zero,0x2
            goto L30;
            // Phase entry at L19. Its table starts 24 bytes after the L10 table, and steps 5 and
            // above end the call.
            L19: // L19
            c.V1 = a.ReadU16(c.S1 + 46U);                   // lhu $v1,0x2E($s1)
            c.V0 = (uint)(c.V1 < 5U ? 1 : 0);               // sltiu $v0,$v1,0x5
            if (c.V0 == 0U) {
                c.V0 = c.V1 << 2;                           // sll $v0,$v1,0x2
                goto L46;
            }
            c.V0 = c.V1 << 2;                               // sll $v0,$v1,0x2
            c.At = 2149187584U;                             // lui $at,0x801a
            c.At = c.At + c.V0;                             // addu $at,$at,$v0
            c.V0 = a.ReadU32(c.At - 24548U);                // lw $v0,-0x5fe4($at)
            funcAddress = c.V0;
            if (funcAddress <= 2149170916U) {
                if (funcAddress == 2149170824U) {
                    goto L20;
                } else if (funcAddress == 2149170916U) {
                    goto L21;
                }
            } else {
                if (funcAddress == 2149170956U) {
                    goto L22;
                } else if (funcAddress == 2149171100U) {
                    goto L26;
                } else if (funcAddress == 2149171244U) {
                    goto L27;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Step 0 uses the same 188-byte neighbour choice as L12, but compares the +2
            // halfwords. +8 becomes 131072 if the neighbour's +2 is smaller than this object's
            // own, or -131072 otherwise. +12 is cleared.
            L20: // L20
            c.V0 = a.ReadU16(c.S1 + 48U);                   // lhu $v0,0x30($s1)
            if (c.V0 != 0U) {
                c.S0 = c.S1 - 188U;
            } else {
                c.S0 = c.S1 - 188U;
                c.S0 = c.S1 + 188U;
            }
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 2U);       // lh $v1,0x2($s1)
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 2U);       // lh $v0,0x2($s0)
            c.A2 = ((short)c.V0 < (short)c.V1) ? 1U : 0U;   // slt $a2,$v0,$v1
            if (c.A2 != 0U) {
                c.V0 = 131072U;                             // lui $v0,0x2
            } else {
                c.V0 = 131072U;                             // lui $v0,0x2
                c.V0 = 4294836224U;
            }
            a.WriteU32(c.S1 + 8U, c.V0);                    // sw $v0,0x8($s1)
            a.WriteU32(c.S1 + 12U, 0U);                     // sw $zero,0xc($s1)
            // Calls the global function pointer with 1762 in A0, moves to step 1, and falls
            // through to L21.
            c.V0 = 2147745792U;
            c.V0 = a.ReadU32(c.V0 - 14372U);                // lw $v0,-0x3824($v0)
            c.A0 = 1762U;                                   // addiu $a0,$zero,0x6E2
            c.RA = 2149170900U;                             // jalr        $v0
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU16(c.S1 + 46U);                   // lhu $v0,0x2E($s1)
            c.V0 = c.V0 + 1U;                               // addiu $v0,$v0,0x1
            a.WriteU16(c.S1 + 46U, (ushort)c.V0);           // sh $v0,0x2E($s1)
            // Step 1 advances to step 2 once the animation at base+1704 finishes. Either way,
            // execution continues into the L22 checks.
            L21:
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 1704U;
            c.A1 = c.S1;
            c.RA = 2149170932U;
            RCEN_AnimateEntity(c, m);
            if (c.V0 == 0U) {
                 c.V0 = a.ReadU16(c.S1 + 46U);              // lhu $v0,0x2E($s1)
                 c.V0 = c.V0 + 1U;                          // addiu $v0,$v0,0x1
                 a.WriteU16(c.S1 + 46U, (ushort)c.V0);      // sh $v0,0x2E($s1)
            }
            // Each call slows +8 by a sixteenth, but only once the +2 sum has passed a bound in
            // the direction of travel. That is a sum of 449 or more while +8 is positive, or below
            // 320 while it is not.
            L22:
            c.RA = 2149170964U;                             // jal         FUN_801a3c38
            func_801A3C38(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 2U);       // lh $v1,0x2($s1)
            c.V0 = 2147942400U;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 12430U);   // lh $v0,0x308E($v0)
            c.A0 = a.ReadU32(c.S1 + 8U);                    // lw $a0,0x8($s1)
            if ((int)c.A0 <= 0) {
                c.S2 = c.V1 + c.V0;                         // addu $s2,$v1,$v0
            } else {
                c.S2 = c.V1 + c.V0;                         // addu $s2,$v1,$v0
                c.V0 = ((int)c.S2 < 449) ? 1U : 0U;         // slti $v0,$s2,0x1c1
                if (c.V0 != 0U) {
                    c.V0 = (uint)((int)c.A0 >> 4);          // sra $v0,$a0,0x4
                    goto L24;
                }
                c.V0 = (uint)((int)c.A0 >> 4);              // sra $v0,$a0,0x4
                goto L23;
            }
            c.V0 = ((int)c.S2 < 320) ? 1U : 0U;             // slti $v0,$s2,0x140
            if (c.V0 == 0U) {
                c.V0 = (uint)((int)c.A0 >> 4);              // sra $v0,$a0,0x4
                goto L24;
            }
            c.V0 = (uint)((int)c.A0 >> 4);                  // sra $v0,$a0,0x4
            // The shift is arithmetic, so negative values shrink toward zero as well. For example,
            // -131072 minus -8192 gives -122880.
            L23: // L23
            c.V0 = c.A0 - c.V0;                             // subu $v0,$a0,$v0
            a.WriteU32(c.S1 + 8U, c.V0);                    // sw $v0,0x8($s1)
            // Takes the absolute value of +8 and ends the call while it is above 32767. Once it
            // has dropped to 32767 or below, step 2 clears +12 and moves to step 3. Other steps
            // only wait.
            L24:
            c.V1 = a.ReadU32(c.S1 + 8U);                    // lw $v1,0x8($s1)
            c.V0 = 32767U;
            if ((int)c.V1 < 0) {
                c.V1 = 0U - c.V1;                           // subu $v1,$zero,$v1
            }
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;       // slt $v0,$v0,$v1
            if (c.V0 != 0U) {
                c.V0 = 2U;                                  // addiu $v0,$zero,0x2
                goto L46;
            }
            c.V0 = 2U;                                      // addiu $v0,$zero,0x2
            c.V1 = a.ReadU16(c.S1 + 46U);                   // lhu $v1,0x2E($s1)
            if (c.V1 != c.V0) {
                goto L46;
            }
            c.V0 = a.ReadU16(c.S1 + 46U);                   // lhu $v0,0x2E($s1)
            a.WriteU32(c.S1 + 12U, 0U);                     // sw $zero,0xc($s1)
            c.V0 = c.V0 + 1U;                               // addiu $v0,$v0,0x1
            // Shared exit used by many steps: it stores the incremented step held in V0 into +46,
            // then goes to L46.
            L25:
            a.WriteU16(c.S1 + 46U, (ushort)c.V0);           // sh $v0,0x2E($s1)
            goto L46;
            // Step 3 tries twice to spawn a type-29 child, with S2 counting the attempts from 0 to
            // 2. A failed allocation still uses up one of the two attempts.
            L26: // L26
            c.S2 = 0U;
            c.S3 = 2148007936U;
            c.S3 = c.S3 - 31208U;
            c.A0 = c.S3;
            while (true) {
                // Interrupts.Poll runs once at the top of each loop pass, before the allocation.
                Interrupts.Poll(c, m);
                c.A1 = c.S3 + 3008U;                        // addiu $a1,$s3,0xbc0
                c.RA = 2149171124U;
                RCEN_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0U) {
                    c.A0 = 29U;
                } else {
                    c.A0 = 29U;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149171148U;
                    RCEN_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16(c.S1 + 36U);           // lhu $v0,0x24($s1)
                    a.WriteU32(c.S0 + 156U, c.S1);          // sw $s1,0x9c($s0)
                    c.V0 = c.V0 + 1U;                       // addiu $v0,$v0,0x1
                    a.WriteU16(c.S0 + 36U, (ushort)c.V0);   // sh $v0,0x24($s0)
                    // Each child also gets, at +160, the address of the neighbour 188 bytes away
                    // in the direction chosen by +48, along with the usual back pointer and +36
                    // plus 1.
                    c.V0 = a.ReadU16(c.S1 + 48U);           // lhu $v0,0x30($s1)
                    if (c.V0 != 0U) {
                        c.V0 = c.S1 - 188U;
                    } else {
                        c.V0 = c.S1 - 188U;
                        c.V0 = c.S1 + 188U;
                    }
                    a.WriteU32(c.S0 + 160U, c.V0);          // sw $v0,0xa0($s0)
                }
                c.S2 = c.S2 + 1U;
                c.V0 = ((int)c.S2 < 2) ? 1U : 0U;           // slti $v0,$s2,0x2
                if (c.V0 == 0U) {
                    break;
                }
                c.A0 = c.S3;                                // Loop it again.
            }
            c.A0 = c.S3;
            // Sets +12 to 81920 (65536 OR 16384), clears +8 and the byte flag at +144, sets +60 to
            // 3, and falls into step 4.
            c.V0 = 65536U;                                  // lui $v0,0x1
            c.V0 = c.V0 | 16384U;                           // ori $v0,$v0,0x4000
            a.WriteU32(c.S1 + 12U, c.V0);                   // sw $v0,0xc($s1)
            c.V0 = a.ReadU16(c.S1 + 46U);                   // lhu $v0,0x2E($s1)
            c.V1 = 3U;                                      // addiu $v1,$zero,0x3
            a.WriteU32(c.S1 + 8U, 0U);                      // sw $zero,0x8($s1)
            a.WriteU8(c.S1 + 144U, 0);                      // sb $zero,0x90($s1)
            a.WriteU16(c.S1 + 60U, (ushort)c.V1);           // sh $v1,0x3C($s1)
            c.V0 = c.V0 + 1U;                               // addiu $v0,$v0,0x1
            a.WriteU16(c.S1 + 46U, (ushort)c.V0);           // sh $v0,0x2E($s1)
            // Step 4 flips the byte at +144 with hysteresis. It becomes 1 when +12 is positive and
            // the +6 sum reaches 433. It becomes 0 when +12 is not positive and the sum drops
            // below 312. In between, the flag keeps its value.
            L27:
            c.RA = 2149171252U;                             // jal         FUN_801a3c38
            func_801A3C38(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 6U);       // lh $v0,0x6($s1)
            c.V1 = 2147942400U;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434U);   // lh $v1,0x3092($v1)
            c.A0 = a.ReadU32(c.S1 + 12U);                   // lw $a0,0xc($s1)
            if ((int)c.A0 <= 0) {
                c.S0 = c.V0 + c.V1;                         // addu $s0,$v0,$v1
            } else {
                c.S0 = c.V0 + c.V1;                         // addu $s0,$v0,$v1
                c.V0 = ((int)c.S0 < 433) ? 1U : 0U;         // slti $v0,$s0,0x1b1
                if (c.V0 != 0U) {
                    c.V0 = 1U;                              // addiu $v0,$zero,0x1
                    goto L28;
                }
                c.V0 = 1U;                                  // addiu $v0,$zero,0x1
                a.WriteU8(c.S1 + 144U, (byte)c.V0);         // sb $v0,0x90($s1)
                goto L28;
            }
            c.V0 = ((int)c.S0 < 312U) ? 1U : 0U;            // slti $v0,$s0,0x138
            if (c.V0 != 0U) {
                a.WriteU8(c.S1 + 144U, 0);                  // sb $zero,0x90($s1)
            }
            // With the flag set, +12 drops by 2048 per call and is clamped at -81920 (0xFFFEC000).
            // With the flag clear, it rises by 2048 and is clamped at 81920.
            L28:
            c.V0 = a.ReadU8(c.S1 + 144U);                   // lbu $v0,0x90($s1)
            if (c.V0 == 0U) {
                c.V1 = 4294836224U;
            } else {
                c.V1 = 4294836224U;
                c.V0 = a.ReadU32(c.S1 + 12U);               // lw $v0,0xc($s1)
                c.V1 = c.V1 | 49152U;                       // ori $v1,$v1,0xc000
                c.V0 = c.V0 - 2048U;                        // addiu $v0,$v0,-0x800
                a.WriteU32(c.S1 + 12U, c.V0);               // sw $v0,0xc($s1)
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;   // slt $v0,$v0,$v1
                goto L29;
            }
            c.V1 = 65536U;                                  // lui $v1,0x1
            c.V0 = a.ReadU32(c.S1 + 12U);                   // lw $v0,0xc($s1)
            c.V1 = c.V1 | 16384U;                           // ori $v1,$v1,0x4000
            c.V0 = c.V0 + 2048U;                            // addiu $v0,$v0,0x800
            a.WriteU32(c.S1 + 12U, c.V0);                   // sw $v0,0xc($s1)
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0U;       // slt $v0,$v1,$v0
            L29:
            if (c.V0 != 0U) {
                a.WriteU32(c.S1 + 12U, c.V1);               // sw $v1,0xc($s1)
            }
            // When the low five bits of the global counter are zero, which is one value in 32, the
            // global function pointer is called with 2063.
            c.V0 = 2147745792U;
            c.V0 = a.ReadU32(c.V0 - 13928U);                // lw $v0,-0x3668($v0)
            c.V0 = c.V0 & 31U;                              // andi $v0,$v0,0x1f
            if (c.V0 == 0U) {
                c.V0 = 2147745792U;
                c.V0 = a.ReadU32(c.V0 - 14372U);            // lw $v0,-0x3824($v0)
                c.A0 = 2063U;                               // addiu $a0,$zero,0x80F
                c.RA = 2149171436U;                         // jalr        $v0
                Dispatcher.Call(c, m, c.V0);
            }
            // Step 4 keeps running only while the global word at base+1680 equals 4. Any other
            // value sends it to L30.
            c.V1 = 2149056512U;
            c.V1 = a.ReadU32(c.V1 + 1680U);                 // lw $v1,0x690($v1)
            c.V0 = 4U;                                      // addiu $v0,$zero,0x4
            if (c.V1 == c.V0) {
                c.V0 = 2U;                                  // addiu $v0,$zero,0x2
                goto L46;
            }
            c.V0 = 2U;                                      // addiu $v0,$zero,0x2
            // Stores the value in V0 into +60, which is 2 on every path that reaches here. It then
            // calls func_801A44C4 with 2.
            L30:
            a.WriteU16(c.S1 + 60U, (ushort)c.V0);           // sh $v0,0x3C($s1)
            c.A0 = 2U;                                      // addiu $a0,$zero,0x2
            c.RA = 2149171468U;                             // jal         FUN_801a44c4
            func_801A44C4(c, m);
            goto L46;
            // Phase entry at L31. It tests the step inline: 1 jumps below the block, 0 falls into
            // the code here, 2 goes to L32, and anything else ends the call.
            L31: // L31
            c.V1 = a.ReadU16(c.S1 + 46U);                   // lhu $v1,0x2E($s1)
            c.V0 = 1U;                                      // addiu $v0,$zero,0x1
            if (c.V1 == c.V0) {
                c.V0 = ((c.V1 < 2U) ? 1U : 0U);             // slti $v0,$v1,0x2
            } else {
                c.V0 = ((c.V1 < 2U) ? 1U : 0U);             // slti $v0,$v1,0x2
                if (c.V0 != 0U) {
                    if (c.V1 != 0U) {
                        goto L46;
                    }
                } else {
                    c.V0 = 2U;                              // addiu $v0,$zero,0x2
                    if (c.V1 != c.V0) {
                        goto L46;
                    }
                    goto L32;
                }
                // Step 0 animates with base+1920, or with base+1948 when +48 is nonzero. It waits
                // until RCEN_AnimateEntity returns zero.
                c.V0 = a.ReadU16(c.S1 + 48U);               // lhu $v0,0x30($s1)
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 1920U;
                if (c.V0 != 0U) {
                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 1948U;
                }
                c.A1 = c.S1;
                c.RA = 2149171572U;
                RCEN_AnimateEntity(c, m);
                c.A2 = c.V0;
                if (c.A2 != 0U) {
                    goto L46;
                }
                // Copies a halfword and two bytes from the structure at a global pointer into +64,
                // +70 and +71. It then sets +60 to 3 and moves to step 1.
                c.V1 = 2147745792U;
                c.V1 = a.ReadU32(c.V1 - 14328U);            // lw $v1,-0x37f8($v1)
                c.A0 = a.ReadU16(c.S1 + 46U);               // lhu $a0,0x2E($s1)
                c.V0 = a.ReadU16(c.V1 + 14206U);            // lhu $v0,0x377E($v1)
                a.WriteU16(c.S1 + 64U, (ushort)c.V0);       // sh $v0,0x40($s1)
                c.V0 = a.ReadU8(c.V1 + 14234U);             // lbu $v0,0x379A($v1)
                c.A0 = c.A0 + 1U;                           // addiu $a0,$a0,0x1
                a.WriteU8(c.S1 + 70U, (byte)c.V0);          // sb $v0,0x46($s1)
                c.V1 = a.ReadU8(c.V1 + 14235U);             // lbu $v1,0x379B($v1)
                c.V0 = 3U;                                  // addiu $v0,$zero,0x3
                a.WriteU16(c.S1 + 60U, (ushort)c.V0);       // sh $v0,0x3C($s1)
                a.WriteU16(c.S1 + 46U, (ushort)c.A0);       // sh $a0,0x2E($s1)
                a.WriteU8(c.S1 + 71U, (byte)c.V1);          // sb $v1,0x47($s1)
                goto L46;
            }
            c.RA = 2149171652U;
            Dispatcher.Call(c, m, 2149188716U);
            // Takes the low two bits of the dispatched call's V0 result, shifts them left by 10,
            // and sets bit 512. The angle can therefore only be 512, 1536, 2560 or 3584.
            c.S0 = c.V0 & 3U;                               // andi $s0,$v0,0x3
            c.S0 = c.S0 << 10;                              // sll $s0,$s0,0xa
            c.S0 = c.S0 | 512U;                             // ori $s0,$s0,0x200
            c.A0 = c.S0;
            c.RA = 2149171672U;                             // jal         rcos
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Multiplies by 3, then shifts left 16 and right 12, which is times 48 in all. A value
            // of 4096 becomes 196608, the same size as the bounce values below.
            c.V1 = c.V0 << 1;                               // sll $v1,$v0,0x1
            c.V1 = c.V1 + c.V0;                             // addu $v1,$v1,$v0
            c.V1 = c.V1 << 16;                              // sll $v1,$v1,0x10
            c.V1 = (uint)((int)c.V1 >> 12);                 // sra $v1,$v1,0xc
            a.WriteU32(c.S1 + 8U, c.V1);                    // sw $v1,0x8($s1)
            c.RA = 2149171700U;                             // jal         rsin
            SoTN_main.rsin(c, m);
            c.A0 = 2U;                                      // addiu $a0,$zero,0x2
            c.V1 = c.V0 << 1;                               // sll $v1,$v0,0x1
            c.V1 = c.V1 + c.V0;                             // addu $v1,$v1,$v0
            c.V1 = c.V1 << 16;                              // sll $v1,$v1,0x10
            c.V1 = (uint)((int)c.V1 >> 12);                 // sra $v1,$v1,0xc
            // Sets the countdown at +128 to 192. func_801A44E4 is called with 2 in A0, and then
            // the L32 work runs in this same call.
            c.V0 = 192U;                                    // addiu $v0,$zero,0xc0
            a.WriteU32(c.S1 + 12U, c.V1);                   // sw $v1,0xc($s1)
            a.WriteU16(c.S1 + 128U, (ushort)c.V0);          // sh $v0,0x80($s1)
            c.RA = 2149171736U;                             // jal         FUN_801a44e4
            func_801A44E4(c, m);
            // Step 2 animates with base+1976 and ignores the result. It then checks the +2 and +6
            // sums against bounds.
            L32:
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 1976U;
            c.A1 = c.S1;
            c.RA = 2149171752U;
            RCEN_AnimateEntity(c, m);
            c.RA = 2149171760U;                             // jal         FUN_801a3c38
            func_801A3C38(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 2U);       // lh $v1,0x2($s1)
            c.V0 = 2147942400U;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 12430U);   // lh $v0,0x308E($v0)
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 6U);       // lh $a0,0x6($s1)
            c.S2 = c.V1 + c.V0;                             // addu $s2,$v1,$v0
            c.V0 = 2147942400U;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 12434U);   // lh $v0,0x3092($v0)
            c.V1 = a.ReadU32(c.S1 + 8U);                    // lw $v1,0x8($s1)
            // On the +2 side, a positive +8 with a sum of 481 or more becomes -196608, and a
            // non-positive +8 with a sum below 288 becomes 196608. Each flip calls func_801A9948
            // with 2124.
            if ((int)c.V1 <= 0) {
                c.S0 = c.A0 + c.V0;                         // addu $s0,$a0,$v0
            } else {
                c.S0 = c.A0 + c.V0;                         // addu $s0,$a0,$v0
                c.V0 = ((int)c.S2 < 481) ? 1U : 0U;         // slti $v0,$s2,0x1e1
                if (c.V0 != 0U) {
                    c.V0 = 4294770688U;                     // lui $v0,0xfffd
                    goto L34;
                }
                c.V0 = 4294770688U;                         // lui $v0,0xfffd
                a.WriteU32(c.S1 + 8U, c.V0);                // sw $v0,0x8($s1)
                goto L33;
            }
            c.V0 = ((int)c.S2 < 288) ? 1U : 0U;             // slti $v0,$s2,0x120
            if (c.V0 == 0U) {
                c.V0 = 196608U;                             // lui $v0,0x3
                goto L34;
            }
            c.V0 = 196608U;                                 // lui $v0,0x3
            a.WriteU32(c.S1 + 8U, c.V0);                    // sw $v0,0x8($s1)
            L33:
            c.A0 = 2124U;                                   // addiu $a0,$zero,0x84C
            c.RA = 2149171848U;
            func_801A9948(c, m);
            // The +6 side bounces the same way, with limits of 469 and 300 and the same ±196608
            // values.
            L34:
            c.V0 = a.ReadU32(c.S1 + 12U);                   // lw $v0,0xc($s1)
            if ((int)c.V0 <= 0) {
                c.V0 = ((int)c.S0 < 469) ? 1U : 0U;         // slti $v0,$s0,0x1d5
            } else {
                c.V0 = ((int)c.S0 < 469) ? 1U : 0U;         // slti $v0,$s0,0x1d5
                if (c.V0 != 0U) {
                    c.V0 = 4294770688U;                     // lui $v0,0xfffd
                    goto L36;
                }
                c.V0 = 4294770688U;                         // lui $v0,0xfffd
                a.WriteU32(c.S1 + 12U, c.V0);               // sw $v0,0xc($s1)
                goto L35;
            }
            c.V0 = ((int)c.S0 < 300) ? 1U : 0U;             // slti $v0,$s0,0x12c
            if (c.V0 == 0U) {
                c.V0 = 196608U;                             // lui $v0,0x3
                goto L36;
            }
            c.V0 = 196608U;                                 // lui $v0,0x3
            a.WriteU32(c.S1 + 12U, c.V0);                   // sw $v0,0xc($s1)
            L35:
            c.A0 = 2124U;                                   // addiu $a0,$zero,0x84C
            c.RA = 2149171904U;
            func_801A9948(c, m);
            // Counts +128 down. The 192 runs include the step-1 call itself. When the count
            // reaches zero, another set of values is copied from the global structure, +60 is set
            // to 2, and func_801A44C4 is called with 2.
            L36:
            c.V0 = a.ReadU16(c.S1 + 128U);                  // lhu $v0,0x80($s1)
            c.V0 = c.V0 - 1U;                               // addiu $v0,$v0,-0x1
            a.WriteU16(c.S1 + 128U, (ushort)c.V0);          // sh $v0,0x80($s1)
            c.V0 = c.V0 << 16;                              // sll $v0,$v0,0x10
            if (c.V0 != 0U) {
                c.A0 = 2U;                                  // addiu $a0,$zero,0x2
                goto L46;
            }
            c.A0 = 2U;                                      // addiu $a0,$zero,0x2
            c.V1 = 2147745792U;
            c.V1 = a.ReadU32(c.V1 - 14328U);                // lw $v1,-0x37f8($v1)
            c.V0 = a.ReadU16(c.V1 + 14086U);                // lhu $v0,0x3706($v1)
            a.WriteU16(c.S1 + 64U, (ushort)c.V0);           // sh $v0,0x40($s1)
            c.V0 = a.ReadU8(c.V1 + 14114U);                 // lbu $v0,0x3722($v1)
            a.WriteU8(c.S1 + 70U, (byte)c.V0);              // sb $v0,0x46($s1)
            c.V1 = a.ReadU8(c.V1 + 14115U);                 // lbu $v1,0x3723($v1)
            c.V0 = 2U;                                      // addiu $v0,$zero,0x2
            a.WriteU16(c.S1 + 60U, (ushort)c.V0);           // sh $v0,0x3C($s1)
            a.WriteU8(c.S1 + 71U, (byte)c.V1);              // sb $v1,0x47($s1)
            c.RA = 2149171988U;                             // jal         FUN_801a44c4
            func_801A44C4(c, m);
            goto L46;
            // Phase entry at L37. Steps 5 and above skip its table and go straight to the L44 flag
            // check.
            L37: // L37
            c.V1 = a.ReadU16(c.S1 + 46U);                   // lhu $v1,0x2E($s1)
            c.V0 = (uint)(c.V1 < 5U ? 1 : 0);               // sltiu $v0,$v1,0x5
            if (c.V0 == 0U) {
                c.V0 = c.V1 << 2;                           // sll $v0,$v1,0x2
            } else {
                c.V0 = c.V1 << 2;                           // sll $v0,$v1,0x2
                c.At = 2149187584U;                         // lui $at,0x801a
                c.At = c.At + c.V0;                         // addu $at,$at,$v0
                c.V0 = a.ReadU32(c.At - 24524U);            // lw $v0,-0x5fcc($at)
                funcAddress = c.V0;
                if (funcAddress <= 2149172072U) {
                    if (funcAddress == 2149172040U) {
                        goto L38;
                    } else if (funcAddress == 2149172072U) {
                        goto L39;
                    }
                } else {
                    if (funcAddress == 2149172168U) {
                        goto L41;
                    } else if (funcAddress == 2149172196U) {
                        goto L42;
                    } else if (funcAddress == 2149172284U) {
                        goto L43;
                    }
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                // Step 0 clears +60, +8 and +12, sets +86 to 43, and falls into step 1.
                L38: // L38
                c.V1 = a.ReadU16(c.S1 + 46U);               // lhu $v1,0x2E($s1)
                c.V0 = 43U;                                 // addiu $v0,$zero,0x2B
                a.WriteU16(c.S1 + 60U, (ushort)0);          // sh $zero,0x3C($s1)
                a.WriteU16(c.S1 + 86U, (ushort)c.V0);       // sh $v0,0x56($s1)
                a.WriteU32(c.S1 + 8U, 0U);                  // sw $zero,0x8($s1)
                a.WriteU32(c.S1 + 12U, 0U);                 // sw $zero,0xc($s1)
                c.V1 = c.V1 + 1U;                           // addiu $v1,$v1,0x1
                a.WriteU16(c.S1 + 46U, (ushort)c.V1);       // sh $v1,0x2E($s1)
                // Step 1 computes the +6 and +2 sums to choose the next step.
                L39:
                c.A1 = (uint)(short)a.ReadU16(c.S1 + 2U);   // lh $a1,0x2($s1)
                c.V1 = 2147942400U;
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430U); // lh $v1,0x308E($v1)
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 6U);   // lh $a0,0x6($s1)
                c.V0 = 2147942400U;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 12434U); // lh $v0,0x3092($v0)
                c.S0 = c.A0 + c.V0;                         // addu $s0,$a0,$v0
                c.V0 = ((int)c.S0 < 473) ? 1U : 0U;         // slti $v0,$s0,0x1d9
                if (c.V0 == 0U) {
                    c.S2 = c.A1 + c.V1;                     // addu $s2,$a1,$v1
                } else {
                    c.S2 = c.A1 + c.V1;                     // addu $s2,$a1,$v1
                    // Subtracting 276 and comparing the result as unsigned accepts only sums from
                    // 276 to 490. For example, 270 wraps to a huge value and 500 gives 224, so
                    // both fail the test.
                    c.V0 = c.S2 - 276U;                     // addiu $v0,$s2,-0x114
                    c.V0 = (uint)(c.V0 < 215U ? 1 : 0);     // sltiu $v0,$v0,0xd7
                    if (c.V0 != 0U) {
                        c.V0 = 3U;                          // addiu $v0,$zero,0x3
                        goto L40;
                    }
                    c.V0 = 3U;                              // addiu $v0,$zero,0x3
                }
                // Outside the window, the step becomes 2 and bit 31 of the word at +52 is set.
                // Inside it, with the +6 sum below 473, L40 makes the step 3.
                c.V0 = 2U;
                a.WriteU16(c.S1 + 46U, (ushort)c.V0);       // sh $v0,0x2E($s1)
                c.V0 = a.ReadU32(c.S1 + 52U);               // lw $v0,0x34($s1)
                c.V1 = 2147483648U;                         // lui $v1,0x8000
                c.V0 = c.V0 | c.V1;                         // or $v0,$v0,$v1
                a.WriteU32(c.S1 + 52U, c.V0);               // sw $v0,0x34($s1)
                goto L44;
                L40:
                a.WriteU16(c.S1 + 46U, (ushort)c.V0);       // sh $v0,0x2E($s1)
                goto L44;
                // Step 2 calls func_801A3C38 and adds 16384 to +12 on every call, with no limit.
                L41: // L41
                c.RA = 2149172176U;                         // jal         FUN_801a3c38
                func_801A3C38(c, m);
                c.V0 = a.ReadU32(c.S1 + 12U);               // lw $v0,0xc($s1)
                c.V0 = c.V0 + 16384U;                       // addiu $v0,$v0,0x4000
                a.WriteU32(c.S1 + 12U, c.V0);               // sw $v0,0xc($s1)
                goto L44;
                // Step 3 does the same. Once the +6 sum reaches 473, it also pins the sum to 472,
                // starts a countdown of 64 at +128, and moves to step 4.
                L42: // L42
                c.RA = 2149172204U;                         // jal         FUN_801a3c38
                func_801A3C38(c, m);
                c.V0 = a.ReadU32(c.S1 + 12U);               // lw $v0,0xc($s1)
                c.V0 = c.V0 + 16384U;                       // addiu $v0,$v0,0x4000
                a.WriteU32(c.S1 + 12U, c.V0);               // sw $v0,0xc($s1)
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 6U);   // lh $v0,0x6($s1)
                c.V1 = 2147942400U;
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434U); // lh $v1,0x3092($v1)
                c.S0 = c.V0 + c.V1;                         // addu $s0,$v0,$v1
                c.V0 = ((int)c.S0 < 473) ? 1U : 0U;         // slti $v0,$s0,0x1d9
                if (c.V0 != 0U) {
                    c.V0 = 472U;                            // addiu $v0,$zero,0x1d8
                    goto L44;
                }
                c.V0 = 472U;                                // addiu $v0,$zero,0x1d8
                c.V0 = c.V0 - c.V1;                         // subu $v0,$v0,$v1
                a.WriteU16(c.S1 + 6U, (ushort)c.V0);        // sh $v0,0x6($s1)
                c.V0 = a.ReadU16(c.S1 + 46U);               // lhu $v0,0x2E($s1)
                c.V1 = 64U;                                 // addiu $v1,$zero,0x40
                a.WriteU16(c.S1 + 128U, (ushort)c.V1);      // sh $v1,0x80($s1)                
                c.V0 = c.V0 + 1U;                           // addiu $v0,$v0,0x1
                a.WriteU16(c.S1 + 46U, (ushort)c.V0);       // sh $v0,0x2E($s1)
                goto L44;
                // Step 4 spawns a type-32 child, with 1 in its +48, each time the countdown's low
                // two bits are zero. From 64, that happens 16 times.
                L43: // L43
                c.V0 = a.ReadU16(c.S1 + 128U);              // lhu $v0,0x80($s1)
                c.V0 = c.V0 & 3U;                           // andi $v0,$v0,0x3
                if (c.V0 == 0U) {
                    c.A0 = 2147942400U;
                    c.A0 = c.A0 + 31320U;
                    c.A1 = c.A0 + 30080U;
                    c.RA = 2149172320U;
                    RCEN_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0U) {
                        c.A0 = 32U;
                    } else {
                        c.A0 = 32U;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149172344U;
                        RCEN_CreateEntityFromEntity(c, m);
                        c.V0 = 1U;                          // addiu $v0,$zero,0x1
                        a.WriteU16(c.S0 + 48U, (ushort)c.V0); // sh $v0,0x30($s0)
                        c.V0 = a.ReadU16(c.S1 + 36U);       // lhu $v0,0x24($s1)
                        c.V0 = c.V0 + 1U;                   // addiu $v0,$v0,0x1
                        a.WriteU16(c.S0 + 36U, (ushort)c.V0); // sh $v0,0x24($s0)
                    }
                }
                c.V0 = a.ReadU16(c.S1 + 128U);              // lhu $v0,0x80($s1)
                c.V0 = c.V0 - 1U;                           // addiu $v0,$v0,-0x1
                a.WriteU16(c.S1 + 128U, (ushort)c.V0);      // sh $v0,0x80($s1)
                c.V0 = c.V0 << 16;                          // sll $v0,$v0,0x10
                // When the count reaches zero, the method goes straight to L45 and destroys the
                // object, skipping the flag check at L44.
                if (c.V0 == 0U) {
                    goto L45;
                }
            }
            // Reads the global flag word again. If mask 8 is set, the object is destroyed at the
            // end of this call.
            L44:
            c.V0 = 2149056512U;
            c.V0 = a.ReadU32(c.V0 + 1676U);                 // lw $v0,0x68C($v0)
            c.V0 = c.V0 & 8U;
            if (c.V0 == 0U) {
                goto L46;
            }
            L45:
            c.A0 = c.S1;
            c.RA = 2149172428U;
            DestroyEntity_rcen(c, m);
        }
        // Shared epilogue: it restores the five saved registers and releases the 56-byte frame.
        L46:
        c.RA = a.ReadU32(c.SP + 48U);
        c.S3 = a.ReadU32(c.SP + 44U);
        c.S2 = a.ReadU32(c.SP + 40U);
        c.S1 = a.ReadU32(c.SP + 36U);
        c.S0 = a.ReadU32(c.SP + 32U);
        c.SP = c.SP + 56U;
    }
}
