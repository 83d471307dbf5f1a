using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using MFloat = System.Single;
using MUInt8 = System.Byte;
using MInt8 = System.SByte;
using MUInt16 = System.UInt16;
using MInt16 = System.Int16;
using MUInt32 = System.UInt32;
using MInt32 = System.Int32;
using MUInt64 = System.UInt64;
using MInt64 = System.Int64;

namespace Recompiled {
    public static class SoTN_w0_026 {

        /// <summary>
        /// A0 points at an entity block. If bit 23 (8388608) of the word at +52 is set, the
        /// function pointer read from 2147745792 - 14412 is called first with A0 = the word at
        /// +100; then 47 words (188 bytes) from the block start are zeroed. S0 holds the block
        /// pointer across that call, and S0 and RA are kept in a 24-byte stack frame so the caller
        /// gets both back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w0_026(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            // Bit 23 is among the bits EntityWeaponShieldSpell_w0_026 and func_ptr_80170024_w0_026
            // write to +52 after storing a record index at +100, so the called function receives
            // that index before the clear wipes +100 along with the rest of the block.
            c.V0 = a.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14412);
                c.A0 = a.ReadU32(c.S0 + 100);
                c.RA = 2149034964;
                Dispatcher.Call(c, m, c.V0);
            }
            // V1 counts stores and the loop exits right after the 47th, when V1 reaches A1 = 47,
            // so byte offsets 0 through 184 are cleared and nothing past +188 is touched.
            c.A0 = c.S0;
            c.A1 = 47;
            c.V1 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                a.WriteU32(c.A0, 0);
                c.V1 = c.V1 + 1;
                c.V0 = (MUInt32)(((int)c.V1 < (int)c.A1) ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.A0 + 4;
            }
            // Leaves A0 just past the cleared range, at start + 188.
            c.A0 = c.A0 + 4;
            // The restore must use the same offsets as the saves at the top; S0 in particular is
            // the caller's value, not the block pointer.
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// A0 indexes a table of source pointers at 2149056512 - 21788, four bytes per entry. When
        /// the chosen pointer is non-null, 384 halfwords are copied from it into the variant's slot
        /// of the buffer at 2147942400 - 4660 and SoTN_main.LoadImage is called; a null pointer
        /// skips both the copy and the upload, and the method only restores RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w0_026(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            c.V1 = 2149056512;
            c.V1 = a.ReadU32(c.V1 - 21780);
            // A0 × 4 turns the index into a byte offset: index 2 reads the pointer at 2149056512 -
            // 21788 + 8.
            c.A0 = c.A0 << 2;
            a.WriteU32(c.SP + 24, c.RA);
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.A1 = a.ReadU32(c.At - 21788);
            // Variant × 3 << 8 is variant × 768, one 384-halfword slot per variant: variant 0
            // writes from 2147942400 - 4660, variant 1 from 768 bytes further on.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 8;
            c.V1 = 2147942400;
            c.V1 = c.V1 - 4660;
            // The null test on the source pointer is the only guard; a non-null pointer is read
            // for the full 768 bytes.
            if (c.A1 == 0) {
                c.V1 = c.V0 + c.V1;
            } else {
                c.V1 = c.V0 + c.V1;
                c.A0 = 0;
                // A0 restarts as the halfword counter; the loop exits after the 384th store, so
                // exactly 768 bytes are written and V1 ends on the last halfword written.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.A1);
                    c.A1 = c.A1 + 2;
                    c.A0 = c.A0 + 1;
                    a.WriteU16(c.V1, ((MUInt16)(c.V0)));
                    c.V0 = (MUInt32)(((int)c.A0 < 384) ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V1 = c.V1 + 2;
                }
                c.V1 = c.V1 + 2;
                // Four halfwords 0, 241, 256 and 3 are built at SP+16…SP+22 and their address goes
                // in A0. 256 × 3 = 768 is the halfword count of both slots together, and A1 is the
                // start of slot 0 whichever variant was just filled.
                c.V0 = 256;
                a.WriteU16(c.SP + 20, ((MUInt16)(c.V0)));
                c.V0 = 3;
                a.WriteU16(c.SP + 22, ((MUInt16)(c.V0)));
                c.V0 = 241;
                c.A0 = c.SP + 16;
                c.A1 = 2147942400;
                c.A1 = c.A1 - 4660;
                a.WriteU16(c.SP + 16, ((MUInt16)(0)));
                a.WriteU16(c.SP + 18, ((MUInt16)(c.V0)));
                c.RA = 2149035152;
                SoTN_main.LoadImage(c, m);
            }
            // Only RA was saved, since the method keeps nothing in S registers.
            c.RA = a.ReadU32(c.SP + 24);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Stores A0 into the object whose pointer is read from 2147745792 - 14456, at +64 when the
        /// variant word is zero and at +72 otherwise. Nothing is called, so no stack frame is set
        /// up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w0_026(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2147745792;
            c.V1 = a.ReadU32(c.V1 - 14456);
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 - 21780);
            if (c.V0 == 0) {
                c.V1 = c.V1 + 64;
            } else {
                c.V1 = c.V1 + 64;
                c.V1 = c.V1 + 8;
            }
            a.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Same as SetSpriteBank1_w0_026 but at +68 for variant zero and +76 otherwise, so the two
        /// methods fill slots 4 bytes apart in each variant's pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w0_026(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2147745792;
            c.V1 = a.ReadU32(c.V1 - 14456);
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 - 21780);
            if (c.V0 == 0) {
                c.V1 = c.V1 + 68;
            } else {
                c.V1 = c.V1 + 68;
                c.V1 = c.V1 + 8;
            }
            a.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Writes the low byte of A0 to +172 of the entity whose pointer is read from 2147942400 -
        /// 15432 and zeroes its halfwords at +80 and +82. EntityWeaponAttack_w0_026 writes +172 and
        /// tests +82 at the same offsets on its own entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w0_026(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 - 15432);
            a.WriteU8(c.V0 + 172, ((MUInt8)(c.A0)));
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 - 15432);
            a.WriteU16(c.V0 + 82, ((MUInt16)(0)));
            a.WriteU16(c.V0 + 80, ((MUInt16)(0)));
        }

        /// <summary>
        /// Moves the signed word at +8 of the entity at 2147942400 - 15432 toward zero by A0 and
        /// stops at zero rather than crossing it: -3000 with A0 = 4096 becomes 0, 5000 becomes 904,
        /// and 0 stays 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_w0_026(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2147942400;
            c.V1 = a.ReadU32(c.V1 - 15432);
            c.V0 = a.ReadU32(c.V1 + 8);
            // A negative value gains A0; a result above zero means the step overshot, so the word
            // ends at 0.
            if ((MInt32)(c.V0) < 0) {
                c.V0 = c.A0 + c.V0;
                if ((MInt32)(c.V0) <= 0) {
                    a.WriteU32(c.V1 + 8, c.V0);
                } else {
                    // The overshoot value is stored and at once replaced by 0, so only the 0
                    // remains.
                    a.WriteU32(c.V1 + 8, c.V0);
                    a.WriteU32(c.V1 + 8, 0);
                }
            } else {
                // Zero and positive values lose A0, with the same clamp at zero on the other side;
                // the signed compares matter, since an unsigned test would treat negatives as huge
                // positives.
                c.V0 = c.V0 - c.A0;
                if ((MInt32)(c.V0) >= 0) {
                    a.WriteU32(c.V1 + 8, c.V0);
                } else {
                    a.WriteU32(c.V1 + 8, c.V0);
                    a.WriteU32(c.V1 + 8, 0);
                }
            }
        }

        /// <summary>
        /// Same clamp-to-zero step as DecelerateX_w0_026, applied to the word at +12 of the same
        /// entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_w0_026(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2147942400;
            c.V1 = a.ReadU32(c.V1 - 15432);
            c.V0 = a.ReadU32(c.V1 + 12);
            if ((MInt32)(c.V0) < 0) {
                c.V0 = c.A0 + c.V0;
                if ((MInt32)(c.V0) <= 0) {
                    a.WriteU32(c.V1 + 12, c.V0);
                } else {
                    a.WriteU32(c.V1 + 12, c.V0);
                    a.WriteU32(c.V1 + 12, 0);
                }
            } else {
                c.V0 = c.V0 - c.A0;
                if ((MInt32)(c.V0) >= 0) {
                    a.WriteU32(c.V1 + 12, c.V0);
                } else {
                    a.WriteU32(c.V1 + 12, c.V0);
                    a.WriteU32(c.V1 + 12, 0);
                }
            }
        }

        /// <summary>
        /// Stores A0 at +8 of the entity at 2147942400 - 15432, negated when the halfword at +20 is
        /// exactly 1; any other value, 0 or 2 included, keeps A0's sign. A0 = 131072 with +20 = 1
        /// stores -131072.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w0_026(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            c.A1 = 2147942400;
            c.A1 = a.ReadU32(c.A1 - 15432);
            c.V1 = a.ReadU16(c.A1 + 20);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.A0 = 0 - c.A0;
            }
            a.WriteU32(c.A1 + 8, c.A0);
        }

        /// <summary>
        /// A0 selects the action: 0 destroys the entity block at 2147942400 + 16280
        /// unconditionally; 1 destroys it only when the halfword at 2147942400 + 12136 is nonzero
        /// and then clears that halfword; any other value does nothing. EntityWeaponAttack_w0_026
        /// sets that halfword to 1 at l0_1 and clears it at l14_1 and l15_1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w0_026(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            // S0 keeps the argument across DestroyEntity_w0_026 so the second test still sees it;
            // with A0 = 0 the first destroy runs and the later compare against 1 fails, so nothing
            // is destroyed twice.
            if (c.S0 != 0) {
                a.WriteU32(c.SP + 20, c.RA);
            } else {
                a.WriteU32(c.SP + 20, c.RA);
                c.A0 = 2147942400;
                c.A0 = c.A0 + 16280;
                c.RA = 2149035508;
                DestroyEntity_w0_026(c, m);
            }
            // The halfword is cleared only after the destroy call, and only on the path that
            // destroyed.
            c.V0 = 1;
            if (c.S0 == c.V0) {
                c.S0 = 2147942400;
                c.S0 = c.S0 + 12136;
                c.V0 = a.ReadU16(c.S0);
                if (c.V0 != 0) {
                    c.A0 = 2147942400;
                    c.A0 = c.A0 + 16280;
                    c.RA = 2149035560;
                    DestroyEntity_w0_026(c, m);
                    a.WriteU16(c.S0, ((MUInt16)(0)));
                }
            }
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// A0 is an entity (kept in S0), A1 a mode (kept in S1). The function at 2147745792 - 14384
        /// fills a buffer at SP+16 inside the 88-byte frame, below the saved registers at SP+72;
        /// the mode then decides how much of that buffer is copied into the entity, and a final
        /// check on +60 may override +64.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w0_026(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 88;
            a.WriteU32(c.SP + 72, c.S0);
            c.S0 = c.A0;
            c.A0 = 2149056512;
            c.A0 = a.ReadU32(c.A0 - 21780);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14384);
            a.WriteU32(c.SP + 76, c.S1);
            c.S1 = c.A1;
            a.WriteU32(c.SP + 80, c.RA);
            // A2 is the halfword at +174 sign-extended, so a stored 65535 arrives as -1; A0 is the
            // variant word.
            c.A2 = (MUInt32)((MInt16)a.ReadU16(c.S0 + 174));
            c.A1 = c.SP + 16;
            c.RA = 2149035636;
            Dispatcher.Call(c, m, c.V0);
            // Negative modes reach l1 straight from here; the compare is signed, so -1 is not
            // treated as a large mode.
            if ((MInt32)(c.S1) < 0) {
                c.V0 = (MUInt32)(((MInt32)c.S1 < 2) ? 1 : 0);
            } else {
                c.V0 = (MUInt32)(((MInt32)c.S1 < 2) ? 1 : 0);
                // Modes 0 and 1 fall through to the full copy; mode 2 jumps to l0 and copies only
                // buffer +8; 3 and above go to l1 with nothing copied.
                if (c.V0 != 0) {
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    if (c.S1 != c.V0) {
                        goto l1;
                    } else {
                        goto l0;
                    }
                }
                // Offsets are relative to the buffer at SP+16: buffer +8 → +64, +12 → +66, +40 →
                // +60, byte +26 → +73, +38 → +88, +42 → +106 and +48 → +50.
                c.V0 = a.ReadU16(c.SP + 24);
                a.WriteU16(c.S0 + 64, ((MUInt16)(c.V0)));
                c.V0 = a.ReadU16(c.SP + 28);
                a.WriteU16(c.S0 + 66, ((MUInt16)(c.V0)));
                c.V0 = a.ReadU16(c.SP + 56);
                a.WriteU16(c.S0 + 60, ((MUInt16)(c.V0)));
                c.V0 = a.ReadU8(c.SP + 42);
                a.WriteU8(c.S0 + 73, ((MUInt8)(c.V0)));
                c.V0 = a.ReadU16(c.SP + 54);
                a.WriteU16(c.S0 + 88, ((MUInt16)(c.V0)));
                c.V0 = a.ReadU16(c.SP + 58);
                a.WriteU16(c.S0 + 106, ((MUInt16)(c.V0)));
                c.V0 = a.ReadU16(c.SP + 64);
                a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
                // The function at 2147745792 - 14332 is handed the entity only after the new
                // fields are in place, and only in modes 0 and 1.
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14332);
                c.A0 = c.S0;
                c.RA = 2149035772;
                Dispatcher.Call(c, m, c.V0);
                goto l1;
                // Mode 2 takes just the +64 value; the rest of the entity keeps what it had.
                l0: ;
                c.V0 = a.ReadU16(c.SP + 24);
                a.WriteU16(c.S0 + 64, ((MUInt16)(c.V0)));
            }
            l1: ;
            // Runs for every mode, so a +60 of 4 left from an earlier call forces +64 to 255 even
            // when this call copied nothing.
            c.V1 = a.ReadU16(c.S0 + 60);
            c.V0 = 4;
            if (c.V1 != c.V0) {
                c.V0 = 255;
            } else {
                c.V0 = 255;
                a.WriteU16(c.S0 + 64, ((MUInt16)(c.V0)));
            }
            c.RA = a.ReadU32(c.SP + 80);
            c.S1 = a.ReadU32(c.SP + 76);
            c.S0 = a.ReadU32(c.SP + 72);
            c.SP = c.SP + 88;
        }

        /// <summary>
        /// A0 is the entity (kept in S0) and its halfword at +44 the state. Before dispatch the
        /// code may force state 3, reload position from the block at 2147942400 + 13272, or switch
        /// to state 4 with fresh motion; states 0–4 then go through the table at 2149056512 -
        /// 21776. Paths that reach l17_1 call the function at 2147745792 - 14312 unless the state
        /// is 4 and copy three fields from the block. S1 is a 0/1 adjustment added to the byte at
        /// +172.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w0_026(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            // A0 starts at 0 because the l4_2…l11_2 chain counts up from it, and nothing on the
            // way there changes A0.
            c.A0 = 0;
            a.WriteU32(c.SP + 20, c.S1);
            // S1 becomes 1 only when the block's halfword at +44 is 2 and at +46 is not; it is
            // then added to each value written to +172.
            c.S1 = 0;
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 - 21780);
            // The mask tested against the word at 2147942400 + 12008 is 128 for variant 0 and 32
            // otherwise.
            c.V1 = 128;
            if (c.V0 == 0) {
                a.WriteU32(c.SP + 24, c.RA);
            } else {
                a.WriteU32(c.SP + 24, c.RA);
                c.V1 = 32;
            }
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 + 12008);
            c.V0 = c.V1 & c.V0;
            // With the masked bit clear and the state 0, 1 or 2 (unsigned below 3), +80 and +82
            // are zeroed and the state jumps to 3; states 3 and up are left alone. A1 = 4 is set
            // on both paths for the compares that follow.
            if (c.V0 != 0) {
                c.A1 = 4;
            } else {
                c.A1 = 4;
                c.V0 = a.ReadU16(c.S0 + 44);
                c.V0 = (MUInt32)(((MUInt32)(c.V0) < 3) ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 3;
                } else {
                    c.V0 = 3;
                    a.WriteU16(c.S0 + 82, ((MUInt16)(0)));
                    a.WriteU16(c.S0 + 80, ((MUInt16)(0)));
                    a.WriteU16(c.S0 + 44, ((MUInt16)(c.V0)));
                }
            }
            // Except in state 4, +0, +4 and +20 are reloaded from the block (2147942400 + 13272, +
            // 13276 and + 13292 are its +0, +4 and +20), so outside state 4 the entity's position
            // is overwritten on each call.
            c.V0 = a.ReadU16(c.S0 + 44);
            if (c.V0 == c.A1) {
                c.V1 = 65536;
            } else {
                c.V1 = 65536;
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 + 13272);
                a.WriteU32(c.S0, c.V0);
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 + 13276);
                a.WriteU32(c.S0 + 4, c.V0);
                c.V0 = 2147942400;
                c.V0 = a.ReadU16(c.V0 + 13292);
                a.WriteU16(c.S0 + 20, ((MUInt16)(c.V0)));
            }
            // Bit 16 (65536) of the word at 2147942400 + 12076 switches any state other than 4 to
            // 4 and sets up that state's motion; a state already at 4 is not set up again.
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S0 + 44);
                if (c.V0 == c.A1) {
                    c.V1 = 4;
                } else {
                    c.V1 = 4;
                    c.V0 = 2147942400;
                    // 2147942400 + 13308 is the block's +36; the entity takes that value plus 2 at
                    // +36, and the state is written before it.
                    c.V0 = a.ReadU16(c.V0 + 13308);
                    a.WriteU16(c.S0 + 44, ((MUInt16)(c.V1)));
                    c.V0 = c.V0 + 2;
                    a.WriteU16(c.S0 + 36, ((MUInt16)(c.V0)));
                    c.V0 = 2147942400;
                    // 2147942400 + 13280 is the block's +8; with bit 0 of the word at 2147942400 +
                    // 12064 clear the value is doubled, so 3000 becomes 6000.
                    c.V0 = a.ReadU32(c.V0 + 12064);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0) {
                        c.V0 = 2147942400;
                        c.V0 = a.ReadU32(c.V0 + 13280);
                        a.WriteU32(c.S0 + 8, c.V0);
                    } else {
                        c.V0 = 2147942400;
                        c.V0 = a.ReadU32(c.V0 + 13280);
                        c.V0 = c.V0 << 1;
                        a.WriteU32(c.S0 + 8, c.V0);
                    }
                    // 4294705152 | 32768 is -229376 as a signed word. l15_1 adds 10240 to +12 on
                    // each call, so from here it turns positive on the 23rd call (229376 / 10240 =
                    // 22.4).
                    c.V0 = 4294705152;
                    c.V0 = c.V0 | 32768;
                    a.WriteU32(c.S0 + 12, c.V0);
                    // l15_1 lowers +124 by 2 per call, so this 128 reaches zero on its 64th call;
                    // +52 becomes bit 27 only, which leaves bit 23 clear for DestroyEntity_w0_026.
                    c.V0 = 128;
                    a.WriteU16(c.S0 + 124, ((MUInt16)(c.V0)));
                    c.V0 = 134217728;
                    a.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = 62;
                    a.WriteU16(c.S0 + 86, ((MUInt16)(c.V0)));
                }
            }
            // 2147942400 + 13316 and + 13318 are the block's +44 and +46; S1 = 1 when the first is
            // 2 and the second is not.
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 13316);
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.V0 = 2147942400;
                c.V0 = a.ReadU16(c.V0 + 13318);
                if (c.V0 != c.V1) {
                    c.S1 = c.S1 + 1;
                }
            }
            // States 0–4 (unsigned below 5) look up the table word at 2149056512 - 21776 + state ×
            // 4 and must match one of five case addresses; any other word is run through the
            // dispatcher and the method returns without its tail. States 5 and up go straight to
            // the tail with V1 = state.
            c.V1 = a.ReadU16(c.S0 + 44);
            c.V0 = (MUInt32)(((MUInt32)(c.V1) < 5) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 21776);
                switch (c.V0) {
                    case 2149036248: goto l0_1;
                    case 2149036396: goto l2_1;
                    case 2149036432: goto l3_1;
                    case 2149036556: goto l14_1;
                    case 2149036588: goto l15_1;
                    default: {
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    }
                }
                // Calls the code at 2149035168 with A0 = 2149056512 - 24512, then sets +84, +22
                // and +90 by variant: 32786, 296 and 102 when nonzero, 32784, 272 and 100 when
                // zero (32786 and 32784 are the low halves of 4294934546 and 4294934544).
                l0_1: ;
                c.A0 = 2149056512;
                c.A0 = c.A0 - 24512;
                c.RA = 2149036264;
                Dispatcher.Call(c, m, 2149035168);
                c.V0 = 2149056512;
                c.V0 = a.ReadU32(c.V0 - 21780);
                if (c.V0 == 0) {
                    c.V0 = 4294934546;
                } else {
                    c.V0 = 4294934546;
                    a.WriteU16(c.S0 + 84, ((MUInt16)(c.V0)));
                    c.V0 = 296;
                    a.WriteU16(c.S0 + 22, ((MUInt16)(c.V0)));
                    c.V0 = 102;
                    goto l1_1;
                }
                c.V0 = 4294934544;
                a.WriteU16(c.S0 + 84, ((MUInt16)(c.V0)));
                c.V0 = 272;
                a.WriteU16(c.S0 + 22, ((MUInt16)(c.V0)));
                c.V0 = 100;
                l1_1: ;
                // +52 becomes 393216 (bits 17 and 18), replacing every earlier bit; bit 23 is
                // clear, so DestroyEntity_w0_026 makes no extra call for this entity.
                a.WriteU16(c.S0 + 90, ((MUInt16)(c.V0)));
                c.A0 = c.S0;
                c.V0 = 393216;
                a.WriteU32(c.S0 + 52, c.V0);
                // +36 is the block's +36 minus 2, read from 2147942400 + 13308.
                c.V0 = 2147942400;
                c.V0 = a.ReadU16(c.V0 + 13308);
                c.V0 = c.V0 - 2;
                a.WriteU16(c.S0 + 36, ((MUInt16)(c.V0)));
                // Sets the halfword DestroyEntityWeapon_w0_026 checks when called with 1.
                c.V0 = 1;
                c.At = 2147942400;
                a.WriteU16(c.At + 12136, ((MUInt16)(c.V0)));
                // Mode 0 takes SetWeaponProperties_w0_026's full copy; the state then advances and
                // control falls into l2_1 within the same call.
                c.A1 = 0;
                c.RA = 2149036380;
                SetWeaponProperties_w0_026(c, m);
                c.V0 = a.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 44, ((MUInt16)(c.V0)));
                // +172 gets 10 + S1 on each call; once the signed halfword at +82 is negative the
                // state advances by 1.
                l2_1: ;
                c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S0 + 82);
                c.V0 = c.S1 + 10;
                if ((MInt32)(c.V1) >= 0) {
                    a.WriteU8(c.S0 + 172, ((MUInt8)(c.V0)));
                    goto l17_1;
                }
                a.WriteU8(c.S0 + 172, ((MUInt8)(c.V0)));
                c.V0 = a.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 44, ((MUInt16)(c.V0)));
                goto l17_1;
                // Reads the block's byte +172 (13444 = 13272 + 172) and subtracts 7; values 7
                // through 26 (unsigned V1 below 20) use the table at 2149056512 - 21752, anything
                // else falls to l12_1.
                l3_1: ;
                c.V0 = 2147942400;
                c.V0 = a.ReadU8(c.V0 + 13444);
                c.V1 = c.V0 - 7;
                c.V0 = (MUInt32)(((MUInt32)(c.V1) < 20) ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                } else {
                    c.V0 = c.V1 << 2;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU32(c.At - 21752);
                    switch (c.V0) {
                        case 2149036484: goto l4_2;
                        case 2149036488: goto l5_2;
                        case 2149036492: goto l6_2;
                        case 2149036496: goto l7_2;
                        case 2149036500: goto l8_2;
                        case 2149036504: goto l9_2;
                        case 2149036508: goto l10_2;
                        case 2149036512: goto l11_2;
                        case 2149036532: goto l12_1;
                        case 2149037280: goto l19_1;
                        case 2149038084: goto l21_1;
                        case 2149038232: goto l22_1;
                        case 2149038272: goto l23_1;
                        case 2149038556: goto l25_1;
                        case 2149039036: goto l26_1;
                        case 2149039180: goto l27_1;
                        case 2149039324: goto l28_1;
                        case 2149039560: goto l32_1;
                        default: {
                            Dispatcher.Call(c, m, c.V0);
                            return;
                        }
                    }
                    // Each label adds 1 and falls into the next, and l11_2 adds 2, so entering at
                    // l4_2 stores 9 at +172 and entering at l11_2 stores 2. These labels also copy
                    // the block's +80 (2147942400 + 13352) to +80.
                    l4_2: ;
                    c.A0 = c.A0 + 1;
                    l5_2: ;
                    c.A0 = c.A0 + 1;
                    l6_2: ;
                    c.A0 = c.A0 + 1;
                    l7_2: ;
                    c.A0 = c.A0 + 1;
                    l8_2: ;
                    c.A0 = c.A0 + 1;
                    l9_2: ;
                    c.A0 = c.A0 + 1;
                    l10_2: ;
                    c.A0 = c.A0 + 1;
                    l11_2: ;
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU16(c.V0 + 13352);
                    c.A0 = c.A0 + 2;
                    a.WriteU16(c.S0 + 80, ((MUInt16)(c.V0)));
                    goto l13_1;
                }
                // +80 is zeroed and +172 gets S1 alone, 0 or 1.
                l12_1: ;
                a.WriteU16(c.S0 + 80, ((MUInt16)(0)));
                c.A0 = c.A0 + c.S1;
                // +82 = 2 gives the sign tests at l2_1 and l14_1 a positive value to start from.
                l13_1: ;
                c.V0 = 2;
                a.WriteU8(c.S0 + 172, ((MUInt8)(c.A0)));
                a.WriteU16(c.S0 + 82, ((MUInt16)(c.V0)));
                goto l17_1;
                // Clears the halfword set at l0_1 and writes 12 + S1 to +172; once +82 is negative
                // the entity is destroyed through l16, which skips the tail and goes to l18.
                l14_1: ;
                c.At = 2147942400;
                a.WriteU16(c.At + 12136, ((MUInt16)(0)));
                c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S0 + 82);
                c.V0 = c.S1 + 12;
                if ((MInt32)(c.V1) >= 0) {
                    a.WriteU8(c.S0 + 172, ((MUInt8)(c.V0)));
                    goto l17_1;
                }
                a.WriteU8(c.S0 + 172, ((MUInt8)(c.V0)));
                goto l16;
                // +60 is cleared; +4 gains the old +12 before +12 grows by 10240, +0 gains +8, and
                // the halfword at +30 grows by 128.
                l15_1: ;
                a.WriteU16(c.S0 + 60, ((MUInt16)(0)));
                c.At = 2147942400;
                a.WriteU16(c.At + 12136, ((MUInt16)(0)));
                c.V0 = a.ReadU8(c.S0 + 25);
                c.V1 = a.ReadU32(c.S0 + 4);
                c.A0 = a.ReadU32(c.S0 + 12);
                c.V0 = c.V0 | 4;
                a.WriteU8(c.S0 + 25, ((MUInt8)(c.V0)));
                c.V0 = a.ReadU32(c.S0);
                c.V1 = c.V1 + c.A0;
                a.WriteU32(c.S0 + 4, c.V1);
                c.V1 = a.ReadU32(c.S0 + 12);
                c.A0 = a.ReadU32(c.S0 + 8);
                c.V1 = c.V1 + 10240;
                a.WriteU32(c.S0 + 12, c.V1);
                c.V1 = a.ReadU16(c.S0 + 30);
                c.V0 = c.V0 + c.A0;
                a.WriteU32(c.S0, c.V0);
                // +124 is lowered twice per call: after the first step a signed value below 16
                // sets bit 7 of byte +25, after the second a zero sends the entity to
                // DestroyEntity_w0_026. From 128 the count stays even and hits 0 on the 64th call.
                c.V0 = a.ReadU16(c.S0 + 124);
                c.V1 = c.V1 + 128;
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S0 + 124, ((MUInt16)(c.V0)));
                // <<16 then >>16 sign-extends the 16-bit count, so 65535 compares as -1, which is
                // below 16.
                c.V0 = c.V0 << 16;
                c.V0 = (MUInt32)((MInt32)c.V0 >> 16);
                c.V0 = (MUInt32)(((MInt32)c.V0 < 16) ? 1 : 0);
                if (c.V0 == 0) {
                    a.WriteU16(c.S0 + 30, ((MUInt16)(c.V1)));
                } else {
                    a.WriteU16(c.S0 + 30, ((MUInt16)(c.V1)));
                    c.V0 = a.ReadU8(c.S0 + 25);
                    c.V0 = c.V0 | 128;
                    a.WriteU8(c.S0 + 25, ((MUInt8)(c.V0)));
                }
                c.V0 = a.ReadU16(c.S0 + 124);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S0 + 124, ((MUInt16)(c.V0)));
                // Only the low 16 bits decide the zero test, since the shift drops the rest.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    goto l17_1;
                }
                // Reached from l14_1 and l15_1; the entity block is cleared and the tail at l17_1
                // does not run.
                l16: ;
                c.A0 = c.S0;
                c.RA = 2149036748;
                DestroyEntity_w0_026(c, m);
                goto l18;
                // V1 is reloaded because the case bodies overwrite it.
                l17_1: ;
                c.V1 = a.ReadU16(c.S0 + 44);
            }
            // Every state but 4 calls the function at 2147745792 - 14312 with A0 = 2149056512 -
            // 21992 and A1 = 2149056512 - 21920.
            c.V0 = 4;
            if (c.V1 != c.V0) {
                c.A0 = 2149056512;
                c.A0 = c.A0 - 21992;
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14312);
                c.A1 = 2149056512;
                c.A1 = c.A1 - 21920;
                c.RA = 2149036804;
                Dispatcher.Call(c, m, c.V0);
            }
            // Byte +25 and halfwords +28 and +34 are copied from the block's +25, +28 and +34
            // (2147942400 + 13297, + 13300, + 13306) on every path that reaches here.
            c.V0 = 2147942400;
            c.V0 = a.ReadU8(c.V0 + 13297);
            a.WriteU8(c.S0 + 25, ((MUInt8)(c.V0)));
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 13300);
            a.WriteU16(c.S0 + 28, ((MUInt16)(c.V0)));
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 13306);
            a.WriteU16(c.S0 + 34, ((MUInt16)(c.V0)));
        // Shared exit: restores RA, S1 and S0 and pops the 32-byte frame.
        l18: ;
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        // From here to the end of the method the blocks match the cases of
        // EntityWeaponShieldSpell_w0_026, reached from the case addresses at l3_1 that equal
        // entries of that method's switch; this one mirrors its l0 case.
        l19_1: ;
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 14;
            c.RA = 2149037304;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (MUInt32)((MInt32)c.V0 >> 16);
            c.V1 = 4294967295;
            if (c.V0 == c.V1) {
                a.WriteU32(c.S1 + 100, c.V0);
                goto l33;
            }
            a.WriteU32(c.S1 + 100, c.V0);
            c.A0 = 2149056512;
            c.A0 = c.A0 - 24512;
            c.RA = 2149037340;
            Dispatcher.Call(c, m, 2149035168);
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 - 21780);
            if (c.V0 == 0) {
                c.V0 = 4294934546;
            } else {
                c.V0 = 4294934546;
                a.WriteU16(c.S1 + 84, ((MUInt16)(c.V0)));
                c.V0 = 296;
                a.WriteU16(c.S1 + 22, ((MUInt16)(c.V0)));
                c.V0 = 297;
                a.WriteU16(c.S1 + 136, ((MUInt16)(c.V0)));
                c.V0 = 102;
                a.WriteU16(c.S1 + 90, ((MUInt16)(c.V0)));
                c.V0 = 128;
                a.WriteU8(c.S1 + 124, ((MUInt8)(0)));
                a.WriteU8(c.S1 + 125, ((MUInt8)(c.V0)));
                goto l20_1;
            }
            c.V0 = 4294934544;
            a.WriteU16(c.S1 + 84, ((MUInt16)(c.V0)));
            c.V0 = 272;
            a.WriteU16(c.S1 + 22, ((MUInt16)(c.V0)));
            c.V0 = 273;
            a.WriteU16(c.S1 + 136, ((MUInt16)(c.V0)));
            c.V0 = 100;
            a.WriteU16(c.S1 + 90, ((MUInt16)(c.V0)));
            c.V0 = 128;
            a.WriteU8(c.S1 + 124, ((MUInt8)(c.V0)));
            a.WriteU8(c.S1 + 125, ((MUInt8)(0)));
        l20_1: ;
            // Mirrors the record set-up after l1 in EntityWeaponShieldSpell_w0_026.
            c.V0 = 75563008;
            c.A0 = 2148007936;
            c.A0 = c.A0 + 28652;
            c.A1 = 25;
            a.WriteU32(c.S1 + 52, c.V0);
            c.V0 = a.ReadU16(c.S1 + 6);
            c.V1 = a.ReadU32(c.S1 + 100);
            c.V0 = c.V0 - 8;
            a.WriteU16(c.S1 + 6, ((MUInt16)(c.V0)));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A0;
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 13308);
            c.V0 = 62;
            c.V1 = c.V1 - 2;
            a.WriteU16(c.S1 + 36, ((MUInt16)(c.V1)));
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 13292);
            c.A0 = 128;
            a.WriteU16(c.S1 + 86, ((MUInt16)(c.V0)));
            c.V0 = 3;
            a.WriteU8(c.S1 + 25, ((MUInt8)(c.V0)));
            c.V0 = 415;
            a.WriteU16(c.S1 + 28, ((MUInt16)(0)));
            a.WriteU16(c.S1 + 26, ((MUInt16)(0)));
            a.WriteU16(c.S1 + 20, ((MUInt16)(c.V1)));
            a.WriteU16(c.S0 + 14, ((MUInt16)(c.V0)));
            c.V0 = 207;
            a.WriteU16(c.S0 + 26, ((MUInt16)(c.A1)));
            a.WriteU8(c.S0 + 36, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 12, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 48, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 24, ((MUInt8)(c.V0)));
            c.V0 = a.ReadU8(c.S1 + 124);
            a.WriteU8(c.S0 + 25, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 13, ((MUInt8)(c.V0)));
            c.V0 = a.ReadU8(c.S1 + 124);
            c.S3 = 0;
            c.V0 = c.V0 + 79;
            a.WriteU8(c.S0 + 49, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 37, ((MUInt8)(c.V0)));
            a.WriteU16(c.S1 + 130, ((MUInt16)(0)));
            a.WriteU8(c.S0 + 42, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 41, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 40, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 30, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 29, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 28, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 18, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 17, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 16, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 6, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 5, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 4, ((MUInt8)(c.A0)));
            c.V0 = a.ReadU16(c.S1 + 36);
            c.V1 = 117;
            a.WriteU16(c.S0 + 50, ((MUInt16)(c.V1)));
            c.V0 = c.V0 - 10;
            a.WriteU16(c.S0 + 38, ((MUInt16)(c.V0)));
            c.S0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.S1 + 136);
            c.T3 = 351;
            a.WriteU16(c.S0 + 14, ((MUInt16)(c.V0)));
            c.V0 = 95;
            a.WriteU16(c.S0 + 26, ((MUInt16)(c.A1)));
            a.WriteU8(c.S0 + 24, ((MUInt8)(0)));
            a.WriteU8(c.S0 + 12, ((MUInt8)(0)));
            a.WriteU8(c.S0 + 48, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 36, ((MUInt8)(c.V0)));
            c.V0 = a.ReadU8(c.S1 + 125);
            c.T2 = 442;
            c.V0 = c.V0 + 72;
            a.WriteU8(c.S0 + 25, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 49, ((MUInt8)(c.V0)));
            c.V1 = a.ReadU8(c.S1 + 125);
            c.V0 = 440;
            a.WriteU16(c.S0 + 38, ((MUInt16)(c.V0)));
            c.V0 = 8;
            a.WriteU8(c.S0 + 42, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 41, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 40, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 30, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 29, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 28, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 18, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 17, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 16, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 6, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 5, ((MUInt8)(c.A0)));
            a.WriteU8(c.S0 + 4, ((MUInt8)(c.A0)));
            c.V1 = c.V1 + 127;
            a.WriteU8(c.S0 + 13, ((MUInt8)(c.V1)));
            a.WriteU8(c.S0 + 37, ((MUInt8)(c.V1)));
            a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
            // Mirrors that method's copy loop over twelve records.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.S0;
                c.A3 = c.V0;
                c.S0 = a.ReadU32(c.S0);
                c.T0 = c.A3 + 48;
                c.A2 = c.S0;
                c.T1 = a.ReadU32(c.S0);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU32(c.A3);
                    c.V1 = a.ReadU32(c.A3 + 4);
                    c.A0 = a.ReadU32(c.A3 + 8);
                    c.A1 = a.ReadU32(c.A3 + 12);
                    a.WriteU32(c.A2, c.V0);
                    a.WriteU32(c.A2 + 4, c.V1);
                    a.WriteU32(c.A2 + 8, c.A0);
                    a.WriteU32(c.A2 + 12, c.A1);
                    c.A3 = c.A3 + 16;
                    if (c.A3 == c.T0) {
                        break;
                    }
                    c.A2 = c.A2 + 16;
                }
                c.A2 = c.A2 + 16;
                c.V0 = a.ReadU32(c.A3);
                a.WriteU32(c.A2, c.V0);
                c.A1 = c.S3 << 3;
                c.V1 = c.S3 + 1;
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 - 1;
                c.A0 = a.ReadU16(c.S0 + 50);
                c.S3 = c.V1;
                a.WriteU8(c.S0 + 48, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 36, ((MUInt8)(c.V0)));
                c.V0 = (MUInt32)(((int)c.S3 < 12) ? 1 : 0);
                a.WriteU32(c.S0, c.T1);
                a.WriteU8(c.S0 + 12, ((MUInt8)(c.A1)));
                a.WriteU8(c.S0 + 24, ((MUInt8)(c.A1)));
                a.WriteU16(c.S0 + 14, ((MUInt16)(c.T3)));
                a.WriteU16(c.S0 + 38, ((MUInt16)(c.T2)));
                c.A0 = c.A0 | 53;
                if (c.V0 == 0) {
                    break;
                }
                a.WriteU16(c.S0 + 50, ((MUInt16)(c.A0)));
            }
            a.WriteU16(c.S0 + 50, ((MUInt16)(c.A0)));
            c.A0 = 4294836224;
            c.V0 = 128;
            a.WriteU16(c.S1 + 138, ((MUInt16)(c.V0)));
            c.V0 = 256;
            a.WriteU16(c.S1 + 144, ((MUInt16)(c.V0)));
            a.WriteU16(c.S1 + 148, ((MUInt16)(0)));
            a.WriteU16(c.S1 + 146, ((MUInt16)(0)));
            a.WriteU16(c.S1 + 134, ((MUInt16)(0)));
            a.WriteU16(c.S1 + 132, ((MUInt16)(0)));
            c.RA = 2149038032;
            Dispatcher.Call(c, m, 2149035432);
            c.A0 = 1;
            a.WriteU32(c.S1 + 12, 0);
            c.RA = 2149038044;
            Dispatcher.Call(c, m, 2149035472);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14372);
            c.A0 = 1601;
            c.RA = 2149038064;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1;
            c.At = 2148073472;
            a.WriteU32(c.At + 29728, c.V0);
            goto l29_1;
        // Mirrors the l2 case of EntityWeaponShieldSpell_w0_026.
        l21_1: ;
            c.A0 = 4096;
            c.RA = 2149038092;
            DecelerateX_w0_026(c, m);
            c.V0 = a.ReadU32(c.S1 + 12);
            c.V1 = a.ReadU16(c.S1 + 26);
            c.A0 = a.ReadU32(c.S1 + 8);
            c.V0 = c.V0 - 10240;
            a.WriteU32(c.S1 + 12, c.V0);
            c.V0 = a.ReadU32(c.S1);
            c.V1 = c.V1 + 12;
            a.WriteU16(c.S1 + 26, ((MUInt16)(c.V1)));
            c.A1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 26);
            a.WriteU16(c.S1 + 28, ((MUInt16)(c.V1)));
            c.V1 = a.ReadU32(c.S1 + 4);
            c.V0 = c.V0 + c.A0;
            a.WriteU32(c.S1, c.V0);
            c.V0 = c.A1 << 2;
            c.V0 = c.V0 + c.A1;
            c.A0 = a.ReadU32(c.S1 + 12);
            c.A1 = c.V0 << 3;
            c.V1 = c.V1 + c.A0;
            if ((MInt32)(c.A1) >= 0) {
                a.WriteU32(c.S1 + 4, c.V1);
            } else {
                a.WriteU32(c.S1 + 4, c.V1);
                c.A1 = c.A1 + 255;
            }
            c.V0 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 26);
            c.V1 = (MUInt32)((MInt32)c.A1 >> 8);
            c.V0 = (MUInt32)(((MInt32)c.V0 < 256) ? 1 : 0);
            if (c.V0 != 0) {
                a.WriteU16(c.S1 + 130, ((MUInt16)(c.V1)));
                goto l34;
            } else {
                a.WriteU16(c.S1 + 130, ((MUInt16)(c.V1)));
                c.V0 = 40;
                a.WriteU16(c.S1 + 130, ((MUInt16)(c.V0)));
                c.V0 = 256;
                a.WriteU16(c.S1 + 26, ((MUInt16)(c.V0)));
                a.WriteU16(c.S1 + 28, ((MUInt16)(c.V0)));
                c.V0 = a.ReadU16(c.S1 + 44);
                c.V1 = 8;
                a.WriteU16(c.S1 + 128, ((MUInt16)(c.V1)));
                goto l30_1;
            }
        // Mirrors the l3 case there.
        l22_1: ;
            c.V0 = a.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 128, ((MUInt16)(c.V0)));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V1 = 16;
                goto l34;
            } else {
                c.V1 = 16;
                c.V0 = a.ReadU16(c.S1 + 44);
                a.WriteU16(c.S1 + 128, ((MUInt16)(c.V1)));
                goto l30_1;
            }
        // Mirrors the l4 case there.
        l23_1: ;
            c.V1 = a.ReadU32(c.S1 + 100);
            c.A0 = 2148007936;
            c.A0 = c.A0 + 28652;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = a.ReadU16(c.S1 + 128);
            c.V1 = c.V1 & 1;
            if (c.V1 != 0) {
                c.S0 = c.V0 + c.A0;
            } else {
                c.S0 = c.V0 + c.A0;
                c.V0 = 440;
                goto l24_1;
            }
            c.V0 = a.ReadU16(c.S1 + 36);
            c.V0 = c.V0 - 2;
        l24_1: ;
            a.WriteU16(c.S0 + 38, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.S1 + 26);
            c.V0 = c.V0 - 16;
            a.WriteU16(c.S1 + 26, ((MUInt16)(c.V0)));
            c.V0 = c.V0 << 16;
            if ((MInt32)(c.V0) <= 0) {
                a.WriteU16(c.S1 + 26, ((MUInt16)(0)));
            }
            c.V0 = a.ReadU16(c.S1 + 128);
            c.V1 = a.ReadU16(c.S1 + 26);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 128, ((MUInt16)(c.V0)));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                a.WriteU16(c.S1 + 28, ((MUInt16)(c.V1)));
                goto l34;
            } else {
                a.WriteU16(c.S1 + 28, ((MUInt16)(c.V1)));
                a.WriteU16(c.S1 + 86, ((MUInt16)(0)));
                c.S0 = a.ReadU32(c.S0);
                c.V0 = a.ReadU16(c.S0 + 50);
                c.S3 = 0;
                c.V0 = c.V0 & 65527;
                a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
                c.S0 = a.ReadU32(c.S0);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 50);
                    c.S3 = c.S3 + 1;
                    c.V0 = c.V0 & 65527;
                    a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
                    c.V0 = (MUInt32)(((int)c.S3 < 12) ? 1 : 0);
                    c.S0 = a.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A0 = c.S1;
                }
                c.A0 = c.S1;
                c.A2 = 0;
                c.A1 = 2149056512;
                c.A1 = a.ReadU32(c.A1 - 21780);
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14348);
                c.A1 = c.A1 + 1;
                c.A1 = c.A1 << 14;
                c.A1 = c.A1 | 92;
                c.RA = 2149038512;
                Dispatcher.Call(c, m, c.V0);
                a.WriteU16(c.S1 + 128, ((MUInt16)(0)));
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 1712;
                c.RA = 2149038536;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU16(c.S1 + 44);
                c.At = 2149056512;
                a.WriteU32(c.At - 13252, 0);
                c.V0 = c.V0 + 1;
                goto l31_1;
            }
        // Mirrors the l6 case there, including its divide-by-22 test on the counter at 2149056512
        // - 13252.
        l25_1: ;
            c.V0 = 780861440;
            c.A0 = 2149056512;
            c.A0 = a.ReadU32(c.A0 - 13252);
            c.V0 = c.V0 | 41705;
            {
                MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.V0));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (MUInt32)((MInt32)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 1;
            if (c.A0 == c.V0) {
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 1712;
                c.RA = 2149038640;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 - 13252);
            c.V1 = a.ReadU16(c.S1 + 130);
            c.V0 = c.V0 + 1;
            c.At = 2149056512;
            a.WriteU32(c.At - 13252, c.V0);
            c.V0 = a.ReadU16(c.S1 + 26);
            c.V1 = c.V1 + 8;
            a.WriteU16(c.S1 + 130, ((MUInt16)(c.V1)));
            c.V0 = c.V0 + 12;
            a.WriteU16(c.S1 + 26, ((MUInt16)(c.V0)));
            c.V0 = c.V0 << 16;
            c.V0 = (MUInt32)((MInt32)c.V0 >> 16);
            c.V0 = (MUInt32)(((MInt32)c.V0 < 256) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 256;
            } else {
                c.V0 = 256;
                a.WriteU16(c.S1 + 26, ((MUInt16)(c.V0)));
            }
            c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 26);
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            if ((MInt32)(c.V0) < 0) {
                c.V0 = c.V0 + 255;
            }
            c.V0 = (MUInt32)((MInt32)c.V0 >> 8);
            a.WriteU16(c.S1 + 132, ((MUInt16)(c.V0)));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            if ((MInt32)(c.V0) < 0) {
                c.V0 = c.V0 + 255;
            }
            c.V0 = (MUInt32)((MInt32)c.V0 >> 8);
            c.V1 = a.ReadU32(c.S1 + 100);
            c.A0 = 2148007936;
            c.A0 = c.A0 + 28652;
            a.WriteU16(c.S1 + 134, ((MUInt16)(c.V0)));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A0;
            c.V0 = a.ReadU8(c.S0 + 42);
            c.V0 = (MUInt32)(((MUInt32)(c.V0) < 9) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = a.ReadU8(c.S0 + 42);
                c.V0 = c.V0 + 252;
                a.WriteU8(c.S0 + 42, ((MUInt8)(c.V0)));
            }
            c.V0 = a.ReadU8(c.S0 + 42);
            a.WriteU8(c.S0 + 41, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 40, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 30, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 29, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 28, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 18, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 17, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 16, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 6, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 5, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 4, ((MUInt8)(c.V0)));
            c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 26);
            c.V0 = 256;
            if (c.V1 != c.V0) {
                c.V0 = 6;
            } else {
                c.V0 = 6;
                a.WriteU8(c.S0 + 42, ((MUInt8)(c.V0)));
                c.V1 = a.ReadU32(c.S1 + 100);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.V0 + c.A0;
                c.V0 = a.ReadU16(c.S0 + 50);
                c.V1 = 4;
                a.WriteU8(c.S0 + 42, ((MUInt8)(c.V1)));
                c.V0 = c.V0 | 8;
                a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
                c.S0 = a.ReadU32(c.S0);
                c.V0 = a.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 65527;
                a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
                c.V0 = a.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S1 + 44, ((MUInt16)(c.V0)));
            }
            c.V0 = a.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 128, ((MUInt16)(c.V0)));
            goto l34;
        // Mirrors the l7 case there.
        l26_1: ;
            c.V0 = 780861440;
            c.A0 = 2149056512;
            c.A0 = a.ReadU32(c.A0 - 13252);
            c.V0 = c.V0 | 41705;
            {
                MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.V0));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (MUInt32)((MInt32)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 1;
            if (c.A0 == c.V0) {
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 1712;
                c.RA = 2149039120;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 - 13252);
            c.V1 = a.ReadU16(c.S1 + 144);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 - 10;
            a.WriteU16(c.S1 + 144, ((MUInt16)(c.V1)));
            c.V1 = c.V1 << 16;
            c.At = 2149056512;
            a.WriteU32(c.At - 13252, c.V0);
            if ((MInt32)(c.V1) >= 0) {
                goto l34;
            }
            c.V0 = a.ReadU16(c.S1 + 44);
            a.WriteU16(c.S1 + 144, ((MUInt16)(0)));
            a.WriteU16(c.S1 + 128, ((MUInt16)(0)));
            goto l30_1;
        // Mirrors the l8 case there.
        l27_1: ;
            c.V0 = 780861440;
            c.A0 = 2149056512;
            c.A0 = a.ReadU32(c.A0 - 13252);
            c.V0 = c.V0 | 41705;
            {
                MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.V0));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (MUInt32)((MInt32)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 1;
            if (c.A0 == c.V0) {
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 1712;
                c.RA = 2149039264;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 - 13252);
            c.V1 = a.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 + 1;
            a.WriteU16(c.S1 + 128, ((MUInt16)(c.V1)));
            c.V1 = c.V1 << 16;
            c.V1 = (MUInt32)((MInt32)c.V1 >> 16);
            c.At = 2149056512;
            a.WriteU32(c.At - 13252, c.V0);
            c.V0 = 48;
            if (c.V1 != c.V0) {
                goto l34;
            }
            goto l29_1;
        // Mirrors the l9 case there.
        l28_1: ;
            c.V0 = 780861440;
            c.A0 = 2149056512;
            c.A0 = a.ReadU32(c.A0 - 13252);
            c.V0 = c.V0 | 41705;
            {
                MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.V0));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (MUInt32)((MInt32)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 1;
            if (c.A0 == c.V0) {
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 1712;
                c.RA = 2149039408;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V1 = 2149056512;
            c.V1 = a.ReadU32(c.V1 - 13252);
            c.V0 = a.ReadU16(c.S1 + 144);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 + 4;
            a.WriteU16(c.S1 + 144, ((MUInt16)(c.V0)));
            c.V0 = c.V0 << 16;
            c.V0 = (MUInt32)((MInt32)c.V0 >> 16);
            c.V0 = (MUInt32)(((MInt32)c.V0 < 289) ? 1 : 0);
            c.At = 2149056512;
            a.WriteU32(c.At - 13252, c.V1);
            if (c.V0 != 0) {
                c.A0 = c.S1;
                goto l34;
            }
            c.A0 = c.S1;
            c.V1 = a.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936;
            c.At = c.At + c.V0;
            c.S0 = a.ReadU32(c.At + 28652);
            c.A1 = 393216;
            c.V0 = a.ReadU16(c.S0 + 50);
            c.A1 = c.A1 | 55;
            c.V0 = c.V0 | 8;
            a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14348);
            c.A2 = 0;
            c.RA = 2149039540;
            Dispatcher.Call(c, m, c.V0);
        // Mirror of the shared l10/l11/l12 tails that write the next state.
        l29_1: ;
            c.V0 = a.ReadU16(c.S1 + 44);
        l30_1: ;
            c.V0 = c.V0 + 1;
        l31_1: ;
            a.WriteU16(c.S1 + 44, ((MUInt16)(c.V0)));
            goto l34;
        // Mirrors the l13 case there.
        l32_1: ;
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 - 13252);
            c.V1 = a.ReadU16(c.S1 + 146);
            c.V0 = c.V0 + 1;
            c.At = 2149056512;
            a.WriteU32(c.At - 13252, c.V0);
            c.V0 = a.ReadU16(c.S1 + 144);
            c.V1 = c.V1 + 2;
            a.WriteU16(c.S1 + 146, ((MUInt16)(c.V1)));
            c.V0 = c.V0 - 8;
            a.WriteU16(c.S1 + 144, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.S1 + 148);
            c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 144);
            c.V0 = c.V0 + 2;
            if ((MInt32)(c.V1) >= 0) {
                a.WriteU16(c.S1 + 148, ((MUInt16)(c.V0)));
                goto l34;
            }
            a.WriteU16(c.S1 + 148, ((MUInt16)(c.V0)));
            c.At = 2148073472;
            a.WriteU32(c.At + 29728, 0);
        l33: ;
            c.A0 = c.S1;
            c.RA = 2149039640;
            DestroyEntity_w0_026(c, m);
            // After the destroy, control goes to the code at 2149041128 through the dispatcher and
            // the method returns.
            Dispatcher.Call(c, m, 2149041128);
            return;
        // Mirrors l15 of EntityWeaponShieldSpell_w0_026, which rewrites the first two records.
        l34: ;
            c.V1 = a.ReadU32(c.S1 + 100);
            c.A1 = a.ReadU16(c.S1 + 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.S0 + 42);
            c.A0 = a.ReadU16(c.S1 + 6);
            c.V0 = (MUInt32)(((MUInt32)(c.V0) < 9) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 | 8;
                } else {
                    c.V0 = a.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 & 65527;
                }
                a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
            }
            c.V0 = a.ReadU16(c.S1 + 130);
            c.V0 = c.A1 - c.V0;
            a.WriteU16(c.S0 + 32, ((MUInt16)(c.V0)));
            a.WriteU16(c.S0 + 8, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.S1 + 130);
            c.V0 = c.A1 + c.V0;
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S0 + 44, ((MUInt16)(c.V0)));
            a.WriteU16(c.S0 + 20, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.S1 + 130);
            c.V0 = c.A0 - c.V0;
            a.WriteU16(c.S0 + 22, ((MUInt16)(c.V0)));
            a.WriteU16(c.S0 + 10, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.S1 + 130);
            c.V0 = c.A0 + c.V0;
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S0 + 46, ((MUInt16)(c.V0)));
            a.WriteU16(c.S0 + 34, ((MUInt16)(c.V0)));
            c.V1 = a.ReadU16(c.S1 + 134);
            c.S0 = a.ReadU32(c.S0);
            c.V1 = c.A0 - c.V1;
            a.WriteU16(c.S0 + 22, ((MUInt16)(c.V1)));
            a.WriteU16(c.S0 + 10, ((MUInt16)(c.V1)));
            c.V0 = a.ReadU16(c.S1 + 134);
            c.V0 = c.A0 + c.V0;
            c.V0 = c.V0 - 1;
            a.WriteU16(c.SP + 40, ((MUInt16)(c.V0)));
            a.WriteU16(c.S0 + 46, ((MUInt16)(c.V0)));
            a.WriteU16(c.S0 + 34, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                a.WriteU16(c.SP + 32, ((MUInt16)(c.V1)));
            } else {
                a.WriteU16(c.SP + 32, ((MUInt16)(c.V1)));
                c.V0 = a.ReadU16(c.S1 + 132);
                c.V0 = c.A1 - c.V0;
                a.WriteU16(c.S0 + 32, ((MUInt16)(c.V0)));
                a.WriteU16(c.S0 + 8, ((MUInt16)(c.V0)));
                c.V1 = a.ReadU16(c.S1 + 132);
                a.WriteU16(c.SP + 16, ((MUInt16)(c.V0)));
                c.V1 = c.A1 + c.V1;
                c.V1 = c.V1 - 1;
                a.WriteU16(c.SP + 24, ((MUInt16)(c.V1)));
                a.WriteU16(c.S0 + 44, ((MUInt16)(c.V1)));
                a.WriteU16(c.S0 + 20, ((MUInt16)(c.V1)));
                goto l35_1;
            }
            c.V0 = a.ReadU16(c.S1 + 132);
            c.V0 = c.A1 - c.V0;
            a.WriteU16(c.S0 + 44, ((MUInt16)(c.V0)));
            a.WriteU16(c.S0 + 20, ((MUInt16)(c.V0)));
            c.V1 = a.ReadU16(c.S1 + 132);
            a.WriteU16(c.SP + 24, ((MUInt16)(c.V0)));
            c.V1 = c.A1 + c.V1;
            c.V1 = c.V1 - 1;
            a.WriteU16(c.SP + 16, ((MUInt16)(c.V1)));
            a.WriteU16(c.S0 + 32, ((MUInt16)(c.V1)));
            a.WriteU16(c.S0 + 8, ((MUInt16)(c.V1)));
        // Mirrors the start of that method's l16 pass, here for record index k = 0 only, with no
        // loop around it.
        l35_1: ;
            c.S3 = 0;
            c.FP = 2149056512;
            c.FP = c.FP - 21860;
            c.T4 = a.ReadU16(c.SP + 24);
            c.S5 = 715784192;
            c.T4 = c.T4 + 1;
            a.WriteU16(c.SP + 24, ((MUInt16)(c.T4)));
            c.T4 = a.ReadU16(c.SP + 40);
            c.S5 = c.S5 | 43691;
            c.T4 = c.T4 + 1;
            a.WriteU16(c.SP + 40, ((MUInt16)(c.T4)));
            c.S0 = a.ReadU32(c.S0);
            c.T4 = c.S3 << 2;
            a.WriteU32(c.SP + 48, c.T4);
            c.T4 = c.T4 + c.FP;
            a.WriteU32(c.SP + 56, c.T4);
            c.A0 = (MUInt32)(MInt16)a.ReadU16(c.T4);
            c.RA = 2149040088;
            SoTN_main.rsin(c, m);
            c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 146);
            c.V0 = (MUInt32)((MInt32)c.V0 >> 5);
            {
                MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = c.LO;
            if ((MInt32)(c.V0) >= 0) {
                c.S7 = c.S3 + 1;
            } else {
                c.S7 = c.S3 + 1;
                c.V0 = c.V0 + 255;
            }
            {
                MInt64 __m = ((MInt64)((MInt32)c.S7)) * ((MInt64)((MInt32)c.S5));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.T4 = a.ReadU16(c.SP + 16);
            c.V0 = (MUInt32)((MInt32)c.V0 >> 8);
            c.V1 = c.T4 + c.V0;
            a.WriteU16(c.S0 + 8, ((MUInt16)(c.V1)));
            c.T4 = a.ReadU16(c.SP + 24);
            c.V0 = c.T4 + c.V0;
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S0 + 20, ((MUInt16)(c.V0)));
            c.V0 = (MUInt32)((MInt32)c.S7 >> 31);
            c.V1 = c.HI;
            c.V1 = (MUInt32)((MInt32)c.V1 >> 1);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.S7 - c.V0;
            c.V0 = c.V0 << 2;
            c.S6 = c.V0 + c.FP;
            c.A0 = (MUInt32)(MInt16)a.ReadU16(c.S6);
            c.RA = 2149040208;
            SoTN_main.rsin(c, m);
            c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 146);
            c.V0 = (MUInt32)((MInt32)c.V0 >> 5);
            {
                MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = c.LO;
            if ((MInt32)(c.V0) >= 0) {
                c.A0 = c.S3 + 6;
            } else {
                c.A0 = c.S3 + 6;
                c.V0 = c.V0 + 255;
            }
            {
                MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.S5));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.T4 = a.ReadU16(c.SP + 16);
            c.V0 = (MUInt32)((MInt32)c.V0 >> 8);
            c.V1 = c.T4 + c.V0;
            a.WriteU16(c.S0 + 32, ((MUInt16)(c.V1)));
            c.T4 = a.ReadU16(c.SP + 24);
            c.V0 = c.T4 + c.V0;
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S0 + 44, ((MUInt16)(c.V0)));
            c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (MUInt32)((MInt32)c.V1 >> 1);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.FP;
            c.A0 = (MUInt32)(MInt16)a.ReadU16(c.A0);
            c.RA = 2149040328;
            SoTN_main.rsin(c, m);
            c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 148);
            c.V0 = (MUInt32)((MInt32)c.V0 >> 5);
            {
                MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.A1 = c.LO;
            if ((MInt32)(c.A1) < 0) {
                c.A1 = c.A1 + 255;
            }
            c.T4 = a.ReadU16(c.SP + 40);
            c.V1 = c.T4 << 16;
            c.T4 = a.ReadU16(c.SP + 32);
            c.V1 = (MUInt32)((MInt32)c.V1 >> 16);
            c.V0 = c.T4 << 16;
            c.V0 = (MUInt32)((MInt32)c.V0 >> 16);
            c.V1 = c.V1 - c.V0;
            {
                MInt64 __m = ((MInt64)((MInt32)c.V1)) * ((MInt64)((MInt32)c.S3));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.A0 = c.LO;
            {
                MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.S5));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = c.HI;
            {
                MInt64 __m = ((MInt64)((MInt32)c.V1)) * ((MInt64)((MInt32)c.S7));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V1 = c.LO;
            {
                MInt64 __m = ((MInt64)((MInt32)c.V1)) * ((MInt64)((MInt32)c.S5));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.A1 = (MUInt32)((MInt32)c.A1 >> 8);
            c.A0 = (MUInt32)((MInt32)c.A0 >> 31);
            c.V0 = (MUInt32)((MInt32)c.V0 >> 1);
            c.V0 = c.V0 - c.A0;
            c.S4 = c.T4 + c.V0;
            c.V0 = c.S4 - c.A1;
            a.WriteU16(c.S0 + 10, ((MUInt16)(c.V0)));
            c.V1 = (MUInt32)((MInt32)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = (MUInt32)((MInt32)c.V0 >> 1);
            c.V0 = c.V0 - c.V1;
            c.S2 = c.T4 + c.V0;
            c.A1 = c.S2 - c.A1;
            a.WriteU16(c.S0 + 34, ((MUInt16)(c.A1)));
            c.A0 = (MUInt32)(MInt16)a.ReadU16(c.S6);
            c.RA = 2149040508;
            SoTN_main.rsin(c, m);
            c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 148);
            c.V0 = (MUInt32)((MInt32)c.V0 >> 5);
            {
                MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V1 = c.LO;
            if ((MInt32)(c.V1) < 0) {
                c.V1 = c.V1 + 255;
            }
            c.V1 = (MUInt32)((MInt32)c.V1 >> 8);
            c.V0 = c.S4 - c.V1;
            c.V1 = c.S2 - c.V1;
            a.WriteU16(c.S0 + 22, ((MUInt16)(c.V0)));
            a.WriteU16(c.S0 + 46, ((MUInt16)(c.V1)));
            c.T4 = a.ReadU32(c.SP + 56);
            c.A0 = (MUInt32)(MInt16)a.ReadU16(c.T4);
            c.RA = 2149040576;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096;
            c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 144);
            c.V0 = (MUInt32)((MInt32)c.V0 >> 6);
            {
                MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = c.LO;
            if ((MInt32)(c.V0) >= 0) {
                c.A0 = c.S3 + 4;
            } else {
                c.A0 = c.S3 + 4;
                c.V0 = c.V0 + 255;
            }
            {
                MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.S5));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = c.V0 >> 8;
            a.WriteU8(c.S0 + 16, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 4, ((MUInt8)(c.V0)));
            c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (MUInt32)((MInt32)c.V1 >> 1);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.FP;
            c.A0 = (MUInt32)(MInt16)a.ReadU16(c.A0);
            c.RA = 2149040676;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096;
            c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 144);
            c.V0 = (MUInt32)((MInt32)c.V0 >> 6);
            {
                MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = c.LO;
            if ((MInt32)(c.V0) >= 0) {
                c.A0 = c.S3 + 8;
            } else {
                c.A0 = c.S3 + 8;
                c.V0 = c.V0 + 255;
            }
            {
                MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.S5));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = c.V0 >> 8;
            a.WriteU8(c.S0 + 17, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 5, ((MUInt8)(c.V0)));
            c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (MUInt32)((MInt32)c.V1 >> 1);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.FP;
            c.A0 = (MUInt32)(MInt16)a.ReadU16(c.A0);
            c.RA = 2149040776;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096;
            c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 144);
            c.V0 = (MUInt32)((MInt32)c.V0 >> 6);
            {
                MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = c.LO;
            if ((MInt32)(c.V0) < 0) {
                c.V0 = c.V0 + 255;
            }
            c.V0 = c.V0 >> 8;
            a.WriteU8(c.S0 + 18, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 6, ((MUInt8)(c.V0)));
            c.A0 = (MUInt32)(MInt16)a.ReadU16(c.S6);
            c.RA = 2149040832;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096;
            c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 144);
            c.V0 = (MUInt32)((MInt32)c.V0 >> 6);
            {
                MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = c.LO;
            if ((MInt32)(c.V0) >= 0) {
                c.A0 = c.S3 + 5;
            } else {
                c.A0 = c.S3 + 5;
                c.V0 = c.V0 + 255;
            }
            {
                MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.S5));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = c.V0 >> 8;
            a.WriteU8(c.S0 + 40, ((MUInt8)(c.V0)));
            a.WriteU8(c.S0 + 28, ((MUInt8)(c.V0)));
            c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
            c.V1 = c.HI;
            c.V1 = (MUInt32)((MInt32)c.V1 >> 1);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.FP;
            c.A0 = (MUInt32)(MInt16)a.ReadU16(c.A0);
            c.RA = 2149040932;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096;
            c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 144);
            c.V0 = (MUInt32)((MInt32)c.V0 >> 6);
            {
                MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = c.LO;
            if ((MInt32)(c.V0) >= 0) {
                c.A0 = c.S3 + 9;
            } else {
                c.A0 = c.S3 + 9;
                c.V0 = c.V0 + 255;
            }
            {
                MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.S5));
                c.LO = ((MUInt32)(__m));
                c.HI = ((MUInt32)(__m >> 32));
            }
            c.V0 = c.V0 >> 8;
            // The pass stops after the fifth scaled value and control moves to the code at
            // 2149040972 through the dispatcher.
            Dispatcher.Call(c, m, 2149040972);
        }

        /// <summary>
        /// Steps a 16-bit counter at 2149056512 - 21864 by 1 per call, with bit 0 of the halfword
        /// at 2149056512 - 21862 as direction: odd counts up and turns at 32 (held at 31), even
        /// counts down and turns below 0 (held at 0), so the counter runs 0…31 and back. The
        /// counter then goes into bits 5–9 of one halfword of the buffer LoadWeaponPalette_w0_026
        /// fills, and the buffer is uploaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_BA000_8017B37C_w0_026(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2149056512;
            c.V1 = a.ReadU16(c.V1 - 21862);
            c.SP = c.SP - 32;
            // Turning adds 1 to the direction halfword, so only its bit 0 is ever tested.
            c.V0 = c.V1 & 1;
            if (c.V0 == 0) {
                a.WriteU32(c.SP + 24, c.RA);
            } else {
                a.WriteU32(c.SP + 24, c.RA);
                c.V0 = 2149056512;
                c.V0 = a.ReadU16(c.V0 - 21864);
                c.V0 = c.V0 + 1;
                c.At = 2149056512;
                a.WriteU16(c.At - 21864, ((MUInt16)(c.V0)));
                c.V0 = c.V0 << 16;
                c.V0 = (MUInt32)((MInt32)c.V0 >> 16);
                c.V0 = (MUInt32)(((MInt32)c.V0 < 32) ? 1 : 0);
                // Below 32 the new count stands and the direction is untouched; at 32 the count
                // goes back to 31 and the direction turns even.
                if (c.V0 != 0) {
                    c.V0 = c.V1 + 1;
                    goto l0;
                }
                c.V0 = c.V1 + 1;
                c.At = 2149056512;
                a.WriteU16(c.At - 21862, ((MUInt16)(c.V0)));
                c.V0 = 31;
                c.At = 2149056512;
                a.WriteU16(c.At - 21864, ((MUInt16)(c.V0)));
                goto l0;
            }
            c.V0 = 2149056512;
            c.V0 = a.ReadU16(c.V0 - 21864);
            c.V0 = c.V0 - 1;
            c.At = 2149056512;
            a.WriteU16(c.At - 21864, ((MUInt16)(c.V0)));
            c.V0 = c.V0 << 16;
            // A count still at or above 0 stands; -1 becomes 0 and the direction turns odd.
            if ((MInt32)(c.V0) >= 0) {
                c.V0 = c.V1 + 1;
            } else {
                c.V0 = c.V1 + 1;
                c.At = 2149056512;
                a.WriteU16(c.At - 21862, ((MUInt16)(c.V0)));
                c.At = 2149056512;
                a.WriteU16(c.At - 21864, ((MUInt16)(0)));
            }
        l0: ;
            c.V1 = 2149056512;
            c.V1 = a.ReadU32(c.V1 - 21780);
            c.A1 = 2147942400;
            c.A1 = c.A1 - 4570;
            // The target is 90 bytes (45 halfwords) into the variant's 768-byte slot of the buffer
            // at 2147942400 - 4660; A1 is then set back to that buffer's start for LoadImage.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 8;
            c.V0 = c.V0 + c.A1;
            c.A1 = c.A1 - 90;
            c.A0 = a.ReadU16(c.V0);
            c.V1 = 2149056512;
            c.V1 = a.ReadU16(c.V1 - 21864);
            // 64543 keeps every bit except 5–9 and counter << 5 fills them; a halfword of 65535
            // with counter 3 becomes 64543 + 96 = 64639. The counter's 0…31 range fits the five
            // bits exactly.
            c.A0 = c.A0 & 64543;
            c.V1 = c.V1 << 5;
            c.A0 = c.A0 + c.V1;
            a.WriteU16(c.V0, ((MUInt16)(c.A0)));
            // The same four halfwords as in LoadWeaponPalette_w0_026 (0, 241, 256, 3) are built at
            // SP+16, stored in a different order.
            c.V0 = 241;
            a.WriteU16(c.SP + 18, ((MUInt16)(c.V0)));
            c.V0 = 256;
            a.WriteU16(c.SP + 20, ((MUInt16)(c.V0)));
            c.V0 = 3;
            c.A0 = c.SP + 16;
            a.WriteU16(c.SP + 16, ((MUInt16)(0)));
            a.WriteU16(c.SP + 22, ((MUInt16)(c.V0)));
            c.RA = 2149037172;
            SoTN_main.LoadImage(c, m);
            c.RA = a.ReadU32(c.SP + 24);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// A0 is the entity, kept in S1; its halfword at +44 picks one of nine cases through the
        /// table at 2149056512 - 21672. The l0 case obtains a run of records and fills fourteen of
        /// them; the other cases grow, hold and shrink the sizes at +26, +130, +132, +134, +144,
        /// +146 and +148 over set numbers of calls and advance +44. Paths that do not destroy the
        /// entity end at l15, which rewrites every record from those sizes, then call
        /// func_BA000_8017B37C_w0_026. All ten callee-saved registers live in a 104-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w0_026(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 104;
            a.WriteU32(c.SP + 68, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 100, c.RA);
            a.WriteU32(c.SP + 96, c.FP);
            a.WriteU32(c.SP + 92, c.S7);
            a.WriteU32(c.SP + 88, c.S6);
            a.WriteU32(c.SP + 84, c.S5);
            a.WriteU32(c.SP + 80, c.S4);
            a.WriteU32(c.SP + 76, c.S3);
            a.WriteU32(c.SP + 72, c.S2);
            a.WriteU32(c.SP + 64, c.S0);
            // A state of 9 or more (unsigned) skips the switch and goes straight to l15.
            c.V1 = a.ReadU16(c.S1 + 44);
            c.V0 = (MUInt32)(((MUInt32)(c.V1) < 9) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 21672);
                // The table word must equal one of nine case addresses; any other value is run
                // through the dispatcher and the method returns without restoring its frame.
                switch (c.V0) {
                    case 2149037280: goto l0;
                    case 2149038084: goto l2;
                    case 2149038232: goto l3;
                    case 2149038272: goto l4;
                    case 2149038556: goto l6;
                    case 2149039036: goto l7;
                    case 2149039180: goto l8;
                    case 2149039324: goto l9;
                    case 2149039560: goto l13;
                    default: {
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    }
                }
                // The function at 2147745792 - 14408 gets A0 = 4 and A1 = 14, the same number of
                // records set up below (two directly, twelve by copying); its result,
                // sign-extended from 16 bits, goes to +100, and -1 destroys the entity at once.
                l0: ;
                c.A0 = 4;
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14408);
                c.A1 = 14;
                c.RA = 2149037304;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (MUInt32)((MInt32)c.V0 >> 16);
                c.V1 = 4294967295;
                if (c.V0 == c.V1) {
                    a.WriteU32(c.S1 + 100, c.V0);
                    goto l14;
                }
                a.WriteU32(c.S1 + 100, c.V0);
                // Calls the code at 2149035168 with A0 = 2149056512 - 24512, as l0_1 of
                // EntityWeaponAttack_w0_026 does.
                c.A0 = 2149056512;
                c.A0 = c.A0 - 24512;
                c.RA = 2149037340;
                Dispatcher.Call(c, m, 2149035168);
                // Variant nonzero sets +84, +22, +136 and +90 to 32786, 296, 297 and 102 with
                // bytes +124 = 0 and +125 = 128; variant zero uses 32784, 272, 273 and 100 with
                // the two bytes swapped.
                c.V0 = 2149056512;
                c.V0 = a.ReadU32(c.V0 - 21780);
                if (c.V0 == 0) {
                    c.V0 = 4294934546;
                } else {
                    c.V0 = 4294934546;
                    a.WriteU16(c.S1 + 84, ((MUInt16)(c.V0)));
                    c.V0 = 296;
                    a.WriteU16(c.S1 + 22, ((MUInt16)(c.V0)));
                    c.V0 = 297;
                    a.WriteU16(c.S1 + 136, ((MUInt16)(c.V0)));
                    c.V0 = 102;
                    a.WriteU16(c.S1 + 90, ((MUInt16)(c.V0)));
                    c.V0 = 128;
                    a.WriteU8(c.S1 + 124, ((MUInt8)(0)));
                    a.WriteU8(c.S1 + 125, ((MUInt8)(c.V0)));
                    goto l1;
                }
                c.V0 = 4294934544;
                a.WriteU16(c.S1 + 84, ((MUInt16)(c.V0)));
                c.V0 = 272;
                a.WriteU16(c.S1 + 22, ((MUInt16)(c.V0)));
                c.V0 = 273;
                a.WriteU16(c.S1 + 136, ((MUInt16)(c.V0)));
                c.V0 = 100;
                a.WriteU16(c.S1 + 90, ((MUInt16)(c.V0)));
                c.V0 = 128;
                a.WriteU8(c.S1 + 124, ((MUInt8)(c.V0)));
                a.WriteU8(c.S1 + 125, ((MUInt8)(0)));
                l1: ;
                // +52 = 75563008 has bit 23 set, so from here on DestroyEntity_w0_026 passes the
                // index at +100 to the function at 2147745792 - 14412 before clearing the entity.
                c.V0 = 75563008;
                c.A0 = 2148007936;
                c.A0 = c.A0 + 28652;
                c.A1 = 25;
                a.WriteU32(c.S1 + 52, c.V0);
                c.V0 = a.ReadU16(c.S1 + 6);
                c.V1 = a.ReadU32(c.S1 + 100);
                // +6 is lowered by 8 once, at set-up; l15 takes it as the centre for the +10, +22,
                // +34 and +46 values.
                c.V0 = c.V0 - 8;
                a.WriteU16(c.S1 + 6, ((MUInt16)(c.V0)));
                // Index × 52 is built as ((i × 3) × 4 + i) × 4; index 5 gives 260, the sixth
                // record of the table at 2148007936 + 28652.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.V0 + c.A0;
                // +36 becomes the block's +36 minus 2 and +20 the block's +20, read from
                // 2147942400 + 13308 and + 13292; +86 = 62, byte +25 = 3, and +26 and +28 start at
                // 0.
                c.V1 = 2147942400;
                c.V1 = a.ReadU16(c.V1 + 13308);
                c.V0 = 62;
                c.V1 = c.V1 - 2;
                a.WriteU16(c.S1 + 36, ((MUInt16)(c.V1)));
                c.V1 = 2147942400;
                c.V1 = a.ReadU16(c.V1 + 13292);
                c.A0 = 128;
                a.WriteU16(c.S1 + 86, ((MUInt16)(c.V0)));
                c.V0 = 3;
                a.WriteU8(c.S1 + 25, ((MUInt8)(c.V0)));
                c.V0 = 415;
                a.WriteU16(c.S1 + 28, ((MUInt16)(0)));
                a.WriteU16(c.S1 + 26, ((MUInt16)(0)));
                a.WriteU16(c.S1 + 20, ((MUInt16)(c.V1)));
                // First record: +14 = 415, +26 = 25, bytes +12/+36 = 128 and +24/+48 = 207, bytes
                // +13/+25 = byte +124 and +37/+49 = byte +124 + 79, and all twelve bytes of the
                // groups at +4, +16, +28 and +40 = 128. Byte +124 = 128 gives 128 and 207; 0 gives
                // 0 and 79.
                a.WriteU16(c.S0 + 14, ((MUInt16)(c.V0)));
                c.V0 = 207;
                a.WriteU16(c.S0 + 26, ((MUInt16)(c.A1)));
                a.WriteU8(c.S0 + 36, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 12, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 48, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 24, ((MUInt8)(c.V0)));
                c.V0 = a.ReadU8(c.S1 + 124);
                a.WriteU8(c.S0 + 25, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 13, ((MUInt8)(c.V0)));
                c.V0 = a.ReadU8(c.S1 + 124);
                c.S3 = 0;
                c.V0 = c.V0 + 79;
                a.WriteU8(c.S0 + 49, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 37, ((MUInt8)(c.V0)));
                // +130 = 0 gives the first record a low edge of the +2 value and a high edge one
                // below it in l15 until l2 raises it.
                a.WriteU16(c.S1 + 130, ((MUInt16)(0)));
                a.WriteU8(c.S0 + 42, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 41, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 40, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 30, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 29, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 28, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 18, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 17, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 16, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 6, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 5, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 4, ((MUInt8)(c.A0)));
                c.V0 = a.ReadU16(c.S1 + 36);
                c.V1 = 117;
                // +50 = 117 and +38 = the entity's new +36 minus 10.
                a.WriteU16(c.S0 + 50, ((MUInt16)(c.V1)));
                c.V0 = c.V0 - 10;
                a.WriteU16(c.S0 + 38, ((MUInt16)(c.V0)));
                // Follows the first record's link word to the second record.
                c.S0 = a.ReadU32(c.S0);
                // Second record: +14 = the halfword at +136 (297 or 273), +26 = 25, bytes +12/+24
                // = 0 and +36/+48 = 95, bytes +25/+49 = byte +125 + 72 and +13/+37 = byte +125 +
                // 127, +38 = 440, +50 = 8, and the same twelve bytes of 128.
                c.V0 = a.ReadU16(c.S1 + 136);
                c.T3 = 351;
                a.WriteU16(c.S0 + 14, ((MUInt16)(c.V0)));
                c.V0 = 95;
                a.WriteU16(c.S0 + 26, ((MUInt16)(c.A1)));
                a.WriteU8(c.S0 + 24, ((MUInt8)(0)));
                a.WriteU8(c.S0 + 12, ((MUInt8)(0)));
                a.WriteU8(c.S0 + 48, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 36, ((MUInt8)(c.V0)));
                c.V0 = a.ReadU8(c.S1 + 125);
                c.T2 = 442;
                c.V0 = c.V0 + 72;
                a.WriteU8(c.S0 + 25, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 49, ((MUInt8)(c.V0)));
                c.V1 = a.ReadU8(c.S1 + 125);
                c.V0 = 440;
                a.WriteU16(c.S0 + 38, ((MUInt16)(c.V0)));
                c.V0 = 8;
                a.WriteU8(c.S0 + 42, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 41, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 40, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 30, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 29, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 28, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 18, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 17, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 16, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 6, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 5, ((MUInt8)(c.A0)));
                a.WriteU8(c.S0 + 4, ((MUInt8)(c.A0)));
                c.V1 = c.V1 + 127;
                a.WriteU8(c.S0 + 13, ((MUInt8)(c.V1)));
                a.WriteU8(c.S0 + 37, ((MUInt8)(c.V1)));
                a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
                // Each pass copies the previous record's 52 bytes onto the next in the chain
                // (three 16-byte blocks plus one word), puts back that record's own link so the
                // chain stays intact, and sets bytes +12/+24 to 8k and +36/+48 to 8k + 7 for pass
                // k = 0…11, +14 = 351 and +38 = 442. Pass 0 gives 0 and 7, pass 11 gives 88 and
                // 95.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.S0;
                    c.A3 = c.V0;
                    c.S0 = a.ReadU32(c.S0);
                    c.T0 = c.A3 + 48;
                    c.A2 = c.S0;
                    // T1 saves the destination's link before the copy overwrites it; it is written
                    // back once the copy is done.
                    c.T1 = a.ReadU32(c.S0);
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU32(c.A3);
                        c.V1 = a.ReadU32(c.A3 + 4);
                        c.A0 = a.ReadU32(c.A3 + 8);
                        c.A1 = a.ReadU32(c.A3 + 12);
                        a.WriteU32(c.A2, c.V0);
                        a.WriteU32(c.A2 + 4, c.V1);
                        a.WriteU32(c.A2 + 8, c.A0);
                        a.WriteU32(c.A2 + 12, c.A1);
                        c.A3 = c.A3 + 16;
                        if (c.A3 == c.T0) {
                            break;
                        }
                        c.A2 = c.A2 + 16;
                    }
                    c.A2 = c.A2 + 16;
                    c.V0 = a.ReadU32(c.A3);
                    a.WriteU32(c.A2, c.V0);
                    c.A1 = c.S3 << 3;
                    c.V1 = c.S3 + 1;
                    c.V0 = c.V1 << 3;
                    c.V0 = c.V0 - 1;
                    // +50 is read after the copy, so it carries the source's value: 8 | 53 = 61 on
                    // the first pass, and every later copy keeps 61.
                    c.A0 = a.ReadU16(c.S0 + 50);
                    c.S3 = c.V1;
                    a.WriteU8(c.S0 + 48, ((MUInt8)(c.V0)));
                    a.WriteU8(c.S0 + 36, ((MUInt8)(c.V0)));
                    c.V0 = (MUInt32)(((int)c.S3 < 12) ? 1 : 0);
                    a.WriteU32(c.S0, c.T1);
                    a.WriteU8(c.S0 + 12, ((MUInt8)(c.A1)));
                    a.WriteU8(c.S0 + 24, ((MUInt8)(c.A1)));
                    a.WriteU16(c.S0 + 14, ((MUInt16)(c.T3)));
                    a.WriteU16(c.S0 + 38, ((MUInt16)(c.T2)));
                    c.A0 = c.A0 | 53;
                    if (c.V0 == 0) {
                        break;
                    }
                    a.WriteU16(c.S0 + 50, ((MUInt16)(c.A0)));
                }
                a.WriteU16(c.S0 + 50, ((MUInt16)(c.A0)));
                // +138 = 128 is the amount l16 adds to each of the twelve words at 2149056512 -
                // 21860 on each call; +144 starts at 256, and +146, +148, +132 and +134 at 0.
                c.A0 = 4294836224;
                c.V0 = 128;
                a.WriteU16(c.S1 + 138, ((MUInt16)(c.V0)));
                c.V0 = 256;
                a.WriteU16(c.S1 + 144, ((MUInt16)(c.V0)));
                a.WriteU16(c.S1 + 148, ((MUInt16)(0)));
                a.WriteU16(c.S1 + 146, ((MUInt16)(0)));
                a.WriteU16(c.S1 + 134, ((MUInt16)(0)));
                a.WriteU16(c.S1 + 132, ((MUInt16)(0)));
                // Calls the code at 2149035432 with A0 = -131072 (4294836224), clears +12, calls
                // 2149035472 with A0 = 1, then the function at 2147745792 - 14372 with A0 = 1601.
                c.RA = 2149038032;
                Dispatcher.Call(c, m, 2149035432);
                c.A0 = 1;
                a.WriteU32(c.S1 + 12, 0);
                c.RA = 2149038044;
                Dispatcher.Call(c, m, 2149035472);
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 1601;
                c.RA = 2149038064;
                Dispatcher.Call(c, m, c.V0);
                // The word at 2148073472 + 29728 becomes 1 here and goes back to 0 in l13 just
                // before the entity is destroyed.
                c.V0 = 1;
                c.At = 2148073472;
                a.WriteU32(c.At + 29728, c.V0);
                goto l10;
                // DecelerateX_w0_026 acts on the entity whose pointer is at 2147942400 - 15432,
                // which is S1 only if the two are the same block. Then +12 drops by 10240 and +26
                // rises by 12; +0 gains +8 and +4 gains the already-lowered +12.
                l2: ;
                c.A0 = 4096;
                c.RA = 2149038092;
                DecelerateX_w0_026(c, m);
                c.V0 = a.ReadU32(c.S1 + 12);
                c.V1 = a.ReadU16(c.S1 + 26);
                c.A0 = a.ReadU32(c.S1 + 8);
                c.V0 = c.V0 - 10240;
                a.WriteU32(c.S1 + 12, c.V0);
                c.V0 = a.ReadU32(c.S1);
                c.V1 = c.V1 + 12;
                a.WriteU16(c.S1 + 26, ((MUInt16)(c.V1)));
                c.A1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 26);
                a.WriteU16(c.S1 + 28, ((MUInt16)(c.V1)));
                c.V1 = a.ReadU32(c.S1 + 4);
                c.V0 = c.V0 + c.A0;
                a.WriteU32(c.S1, c.V0);
                // +130 = +26 × 40 / 256, rounded toward zero: +26 = 120 gives 4800 / 256 = 18.
                c.V0 = c.A1 << 2;
                c.V0 = c.V0 + c.A1;
                c.A0 = a.ReadU32(c.S1 + 12);
                c.A1 = c.V0 << 3;
                c.V1 = c.V1 + c.A0;
                if ((MInt32)(c.A1) >= 0) {
                    a.WriteU32(c.S1 + 4, c.V1);
                } else {
                    a.WriteU32(c.S1 + 4, c.V1);
                    c.A1 = c.A1 + 255;
                }
                c.V0 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 26);
                c.V1 = (MUInt32)((MInt32)c.A1 >> 8);
                c.V0 = (MUInt32)(((MInt32)c.V0 < 256) ? 1 : 0);
                // While +26 is below 256 the case continues; rising from 0 by 12 it passes 256 on
                // the 22nd call (264), and then +130 is set to 40 (256 × 40 / 256), +26 and +28 to
                // 256, and +128 to 8 for the next case.
                if (c.V0 != 0) {
                    a.WriteU16(c.S1 + 130, ((MUInt16)(c.V1)));
                    goto l15;
                }
                a.WriteU16(c.S1 + 130, ((MUInt16)(c.V1)));
                c.V0 = 40;
                a.WriteU16(c.S1 + 130, ((MUInt16)(c.V0)));
                c.V0 = 256;
                a.WriteU16(c.S1 + 26, ((MUInt16)(c.V0)));
                a.WriteU16(c.S1 + 28, ((MUInt16)(c.V0)));
                c.V0 = a.ReadU16(c.S1 + 44);
                c.V1 = 8;
                a.WriteU16(c.S1 + 128, ((MUInt16)(c.V1)));
                goto l11;
                // Waits: +128 counts down and, on reaching zero in its low 16 bits, is reset to 16
                // and +44 advances; from the 8 set in l2 that takes 8 calls.
                l3: ;
                c.V0 = a.ReadU16(c.S1 + 128);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S1 + 128, ((MUInt16)(c.V0)));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    c.V1 = 16;
                    goto l15;
                }
                c.V1 = 16;
                c.V0 = a.ReadU16(c.S1 + 44);
                a.WriteU16(c.S1 + 128, ((MUInt16)(c.V1)));
                goto l11;
                // The first record's +38 alternates with bit 0 of +128: the entity's +36 minus 2
                // when odd, 440 when even.
                l4: ;
                c.V1 = a.ReadU32(c.S1 + 100);
                c.A0 = 2148007936;
                c.A0 = c.A0 + 28652;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = a.ReadU16(c.S1 + 128);
                c.V1 = c.V1 & 1;
                if (c.V1 != 0) {
                    c.S0 = c.V0 + c.A0;
                } else {
                    c.S0 = c.V0 + c.A0;
                    c.V0 = 440;
                    goto l5;
                }
                c.V0 = a.ReadU16(c.S1 + 36);
                c.V0 = c.V0 - 2;
                l5: ;
                a.WriteU16(c.S0 + 38, ((MUInt16)(c.V0)));
                // +26 shrinks by 16 per call and is held at 0 once it would reach zero or below;
                // from 256 that is exactly the 16 calls counted by +128.
                c.V0 = a.ReadU16(c.S1 + 26);
                c.V0 = c.V0 - 16;
                a.WriteU16(c.S1 + 26, ((MUInt16)(c.V0)));
                c.V0 = c.V0 << 16;
                if ((MInt32)(c.V0) <= 0) {
                    a.WriteU16(c.S1 + 26, ((MUInt16)(0)));
                }
                c.V0 = a.ReadU16(c.S1 + 128);
                c.V1 = a.ReadU16(c.S1 + 26);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S1 + 128, ((MUInt16)(c.V0)));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    a.WriteU16(c.S1 + 28, ((MUInt16)(c.V1)));
                    goto l15;
                }
                a.WriteU16(c.S1 + 28, ((MUInt16)(c.V1)));
                // When +128 runs out: +86 is cleared, bit 3 (value 8) of +50 is cleared on records
                // 2 through 14, the function at 2147745792 - 14348 gets the entity, A1 = ((variant
                // + 1) << 14) | 92 (16476 for variant 0) and A2 = 0, +128 is cleared, the function
                // at 2147745792 - 14372 gets 1712, and the counter at 2149056512 - 13252 restarts
                // at 0.
                a.WriteU16(c.S1 + 86, ((MUInt16)(0)));
                c.S0 = a.ReadU32(c.S0);
                c.V0 = a.ReadU16(c.S0 + 50);
                c.S3 = 0;
                c.V0 = c.V0 & 65527;
                a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
                c.S0 = a.ReadU32(c.S0);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 50);
                    c.S3 = c.S3 + 1;
                    c.V0 = c.V0 & 65527;
                    a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
                    c.V0 = (MUInt32)(((int)c.S3 < 12) ? 1 : 0);
                    c.S0 = a.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A0 = c.S1;
                }
                c.A0 = c.S1;
                c.A2 = 0;
                c.A1 = 2149056512;
                c.A1 = a.ReadU32(c.A1 - 21780);
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14348);
                c.A1 = c.A1 + 1;
                c.A1 = c.A1 << 14;
                c.A1 = c.A1 | 92;
                c.RA = 2149038512;
                Dispatcher.Call(c, m, c.V0);
                a.WriteU16(c.S1 + 128, ((MUInt16)(0)));
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 1712;
                c.RA = 2149038536;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU16(c.S1 + 44);
                c.At = 2149056512;
                a.WriteU32(c.At - 13252, 0);
                c.V0 = c.V0 + 1;
                goto l12;
                // The counter at 2149056512 - 13252 is divided by 22 with a multiply by 780903145
                // (780861440 | 41705) and a shift, the quotient is rebuilt as ((q × 3) × 4 - q) ×
                // 2 = 22q, and only a multiple of 22 calls the function at 2147745792 - 14372 with
                // 1712. Counter 44 gives q = 2 and 44 again, so the call runs; 45 gives 44 and it
                // does not.
                l6: ;
                c.V0 = 780861440;
                c.A0 = 2149056512;
                c.A0 = a.ReadU32(c.A0 - 13252);
                c.V0 = c.V0 | 41705;
                {
                    MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.V0));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                // Subtracting the sign word (-1 for a negative counter) rounds the quotient toward
                // zero.
                c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = (MUInt32)((MInt32)c.V1 >> 2);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A0 == c.V0) {
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14372);
                    c.A0 = 1712;
                    c.RA = 2149038640;
                    Dispatcher.Call(c, m, c.V0);
                }
                // The counter advances after the test, so a counter of 0 left by l4 makes the
                // first call here qualify.
                c.V0 = 2149056512;
                c.V0 = a.ReadU32(c.V0 - 13252);
                // +130 grows by 8 and +26 by 12 per call, with +26 held at 256 once it gets there;
                // from 0 that is the 22nd call.
                c.V1 = a.ReadU16(c.S1 + 130);
                c.V0 = c.V0 + 1;
                c.At = 2149056512;
                a.WriteU32(c.At - 13252, c.V0);
                c.V0 = a.ReadU16(c.S1 + 26);
                c.V1 = c.V1 + 8;
                a.WriteU16(c.S1 + 130, ((MUInt16)(c.V1)));
                c.V0 = c.V0 + 12;
                a.WriteU16(c.S1 + 26, ((MUInt16)(c.V0)));
                c.V0 = c.V0 << 16;
                c.V0 = (MUInt32)((MInt32)c.V0 >> 16);
                c.V0 = (MUInt32)(((MInt32)c.V0 < 256) ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 256;
                } else {
                    c.V0 = 256;
                    a.WriteU16(c.S1 + 26, ((MUInt16)(c.V0)));
                }
                // +132 = +26 × 28 / 256 and +134 = +26 × 48 / 256, both rounded toward zero; at
                // +26 = 256 they are 28 and 48.
                c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 26);
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                if ((MInt32)(c.V0) < 0) {
                    c.V0 = c.V0 + 255;
                }
                c.V0 = (MUInt32)((MInt32)c.V0 >> 8);
                a.WriteU16(c.S1 + 132, ((MUInt16)(c.V0)));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                if ((MInt32)(c.V0) < 0) {
                    c.V0 = c.V0 + 255;
                }
                c.V0 = (MUInt32)((MInt32)c.V0 >> 8);
                c.V1 = a.ReadU32(c.S1 + 100);
                c.A0 = 2148007936;
                c.A0 = c.A0 + 28652;
                a.WriteU16(c.S1 + 134, ((MUInt16)(c.V0)));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                // On the first record, a byte +42 of 9 or more loses 4 (adding 252 wraps modulo
                // 256), and the other eleven bytes of the four groups take its value; from 128 it
                // has fallen to 40 by the call on which +26 reaches 256.
                c.S0 = c.V0 + c.A0;
                c.V0 = a.ReadU8(c.S0 + 42);
                c.V0 = (MUInt32)(((MUInt32)(c.V0) < 9) ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = a.ReadU8(c.S0 + 42);
                    c.V0 = c.V0 + 252;
                    a.WriteU8(c.S0 + 42, ((MUInt8)(c.V0)));
                }
                c.V0 = a.ReadU8(c.S0 + 42);
                a.WriteU8(c.S0 + 41, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 40, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 30, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 29, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 28, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 18, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 17, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 16, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 6, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 5, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 4, ((MUInt8)(c.V0)));
                c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 26);
                c.V0 = 256;
                // When +26 equals 256 the first record's byte +42 ends at 4, its +50 bit 3 is set,
                // the second record's is cleared and +44 advances; on every call +128 grows by 1.
                if (c.V1 != c.V0) {
                    c.V0 = 6;
                } else {
                    c.V0 = 6;
                    a.WriteU8(c.S0 + 42, ((MUInt8)(c.V0)));
                    c.V1 = a.ReadU32(c.S1 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.S0 = c.V0 + c.A0;
                    c.V0 = a.ReadU16(c.S0 + 50);
                    c.V1 = 4;
                    a.WriteU8(c.S0 + 42, ((MUInt8)(c.V1)));
                    c.V0 = c.V0 | 8;
                    a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
                    c.S0 = a.ReadU32(c.S0);
                    c.V0 = a.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 & 65527;
                    a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
                    c.V0 = a.ReadU16(c.S1 + 44);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S1 + 44, ((MUInt16)(c.V0)));
                }
                // +128 is not read again before l7 resets it, so this count only records how many
                // calls ran here.
                c.V0 = a.ReadU16(c.S1 + 128);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S1 + 128, ((MUInt16)(c.V0)));
                goto l15;
                // Same divide-by-22 test, then +144 drops by 10 per call; once negative it is set
                // to 0 with +128 and +44 advances — from the 256 set in l0, on the 26th call (256
                // - 260 = -4).
                l7: ;
                c.V0 = 780861440;
                c.A0 = 2149056512;
                c.A0 = a.ReadU32(c.A0 - 13252);
                c.V0 = c.V0 | 41705;
                {
                    MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.V0));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = (MUInt32)((MInt32)c.V1 >> 2);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A0 == c.V0) {
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14372);
                    c.A0 = 1712;
                    c.RA = 2149039120;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.V0 = 2149056512;
                c.V0 = a.ReadU32(c.V0 - 13252);
                c.V1 = a.ReadU16(c.S1 + 144);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 - 10;
                a.WriteU16(c.S1 + 144, ((MUInt16)(c.V1)));
                c.V1 = c.V1 << 16;
                c.At = 2149056512;
                a.WriteU32(c.At - 13252, c.V0);
                if ((MInt32)(c.V1) >= 0) {
                    goto l15;
                }
                c.V0 = a.ReadU16(c.S1 + 44);
                a.WriteU16(c.S1 + 144, ((MUInt16)(0)));
                a.WriteU16(c.S1 + 128, ((MUInt16)(0)));
                goto l11;
                // Same divide-by-22 test; +128 counts up from 0 and +44 advances when it reaches
                // 48.
                l8: ;
                c.V0 = 780861440;
                c.A0 = 2149056512;
                c.A0 = a.ReadU32(c.A0 - 13252);
                c.V0 = c.V0 | 41705;
                {
                    MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.V0));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = (MUInt32)((MInt32)c.V1 >> 2);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A0 == c.V0) {
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14372);
                    c.A0 = 1712;
                    c.RA = 2149039264;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.V0 = 2149056512;
                c.V0 = a.ReadU32(c.V0 - 13252);
                c.V1 = a.ReadU16(c.S1 + 128);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 + 1;
                a.WriteU16(c.S1 + 128, ((MUInt16)(c.V1)));
                c.V1 = c.V1 << 16;
                c.V1 = (MUInt32)((MInt32)c.V1 >> 16);
                c.At = 2149056512;
                a.WriteU32(c.At - 13252, c.V0);
                c.V0 = 48;
                if (c.V1 != c.V0) {
                    goto l15;
                }
                goto l10;
                // Same divide-by-22 test; +144 grows by 4 per call, and once it reaches 289 or
                // more (292 after 73 calls from 0) the second record gets bit 3 of +50 set, the
                // function at 2147745792 - 14348 gets the entity, A1 = 393271 (393216 | 55) and A2
                // = 0, and +44 advances.
                l9: ;
                c.V0 = 780861440;
                c.A0 = 2149056512;
                c.A0 = a.ReadU32(c.A0 - 13252);
                c.V0 = c.V0 | 41705;
                {
                    MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.V0));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = (MUInt32)((MInt32)c.V1 >> 2);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A0 == c.V0) {
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14372);
                    c.A0 = 1712;
                    c.RA = 2149039408;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.V1 = 2149056512;
                c.V1 = a.ReadU32(c.V1 - 13252);
                c.V0 = a.ReadU16(c.S1 + 144);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + 4;
                a.WriteU16(c.S1 + 144, ((MUInt16)(c.V0)));
                c.V0 = c.V0 << 16;
                c.V0 = (MUInt32)((MInt32)c.V0 >> 16);
                c.V0 = (MUInt32)(((MInt32)c.V0 < 289) ? 1 : 0);
                c.At = 2149056512;
                a.WriteU32(c.At - 13252, c.V1);
                if (c.V0 != 0) {
                    c.A0 = c.S1;
                    goto l15;
                }
                c.A0 = c.S1;
                c.V1 = a.ReadU32(c.S1 + 100);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                // The word read at the record's address is its link, so S0 is the second record,
                // not the first.
                c.At = 2148007936;
                c.At = c.At + c.V0;
                c.S0 = a.ReadU32(c.At + 28652);
                c.A1 = 393216;
                c.V0 = a.ReadU16(c.S0 + 50);
                c.A1 = c.A1 | 55;
                c.V0 = c.V0 | 8;
                a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14348);
                c.A2 = 0;
                c.RA = 2149039540;
                Dispatcher.Call(c, m, c.V0);
                // Shared tails: l10 reloads +44, l11 adds 1 and l12 stores it, so each case end
                // writes the next state before l15 runs.
                l10: ;
                c.V0 = a.ReadU16(c.S1 + 44);
                l11: ;
                c.V0 = c.V0 + 1;
                l12: ;
                a.WriteU16(c.S1 + 44, ((MUInt16)(c.V0)));
                goto l15;
                // +146 and +148 grow by 2 and +144 shrinks by 8 per call; when +144 turns negative
                // (on the 37th call from 292) the word at 2148073472 + 29728 goes back to 0 and
                // the entity is destroyed, skipping l15. The counter advances here but no
                // divide-by-22 test is made.
                l13: ;
                c.V0 = 2149056512;
                c.V0 = a.ReadU32(c.V0 - 13252);
                c.V1 = a.ReadU16(c.S1 + 146);
                c.V0 = c.V0 + 1;
                c.At = 2149056512;
                a.WriteU32(c.At - 13252, c.V0);
                c.V0 = a.ReadU16(c.S1 + 144);
                c.V1 = c.V1 + 2;
                a.WriteU16(c.S1 + 146, ((MUInt16)(c.V1)));
                c.V0 = c.V0 - 8;
                a.WriteU16(c.S1 + 144, ((MUInt16)(c.V0)));
                c.V0 = a.ReadU16(c.S1 + 148);
                c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 144);
                c.V0 = c.V0 + 2;
                if ((MInt32)(c.V1) >= 0) {
                    a.WriteU16(c.S1 + 148, ((MUInt16)(c.V0)));
                    goto l15;
                }
                a.WriteU16(c.S1 + 148, ((MUInt16)(c.V0)));
                c.At = 2148073472;
                a.WriteU32(c.At + 29728, 0);
                // Once l0 has set +52, DestroyEntity_w0_026 also passes +100 to the function at
                // 2147745792 - 14412 through bit 23.
                l14: ;
                c.A0 = c.S1;
                c.RA = 2149039640;
                DestroyEntity_w0_026(c, m);
                goto l17;
            }
        // The first record gets a square of half-size s = +130 around the halfwords at +2 and +6:
        // +8/+32 = +2 - s, +20/+44 = +2 + s - 1, +10/+22 = +6 - s, +34/+46 = +6 + s - 1. With +2 =
        // 128, +6 = 100 and s = 40 that is 88…167 by 60…139.
        l15: ;
            c.V1 = a.ReadU32(c.S1 + 100);
            c.A1 = a.ReadU16(c.S1 + 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.S0 + 42);
            c.A0 = a.ReadU16(c.S1 + 6);
            c.V0 = (MUInt32)(((MUInt32)(c.V0) < 9) ? 1 : 0);
            // While the first record's byte +42 is 9 or more, bit 3 of its +50 follows bit 0 of
            // the word at 2147745792 - 13928, set when odd and cleared when even; below 9 the bit
            // is left as it is.
            if (c.V0 == 0) {
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 | 8;
                } else {
                    c.V0 = a.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 & 65527;
                }
                a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
            }
            c.V0 = a.ReadU16(c.S1 + 130);
            c.V0 = c.A1 - c.V0;
            a.WriteU16(c.S0 + 32, ((MUInt16)(c.V0)));
            a.WriteU16(c.S0 + 8, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.S1 + 130);
            c.V0 = c.A1 + c.V0;
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S0 + 44, ((MUInt16)(c.V0)));
            a.WriteU16(c.S0 + 20, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.S1 + 130);
            c.V0 = c.A0 - c.V0;
            a.WriteU16(c.S0 + 22, ((MUInt16)(c.V0)));
            a.WriteU16(c.S0 + 10, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.S1 + 130);
            c.V0 = c.A0 + c.V0;
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S0 + 46, ((MUInt16)(c.V0)));
            a.WriteU16(c.S0 + 34, ((MUInt16)(c.V0)));
            // The second record spans +134 around +6 (kept at SP+32 and SP+40) and +132 around +2
            // (kept at SP+16 and SP+24) for the loop below.
            c.V1 = a.ReadU16(c.S1 + 134);
            c.S0 = a.ReadU32(c.S0);
            c.V1 = c.A0 - c.V1;
            a.WriteU16(c.S0 + 22, ((MUInt16)(c.V1)));
            a.WriteU16(c.S0 + 10, ((MUInt16)(c.V1)));
            c.V0 = a.ReadU16(c.S1 + 134);
            c.V0 = c.A0 + c.V0;
            c.V0 = c.V0 - 1;
            a.WriteU16(c.SP + 40, ((MUInt16)(c.V0)));
            a.WriteU16(c.S0 + 46, ((MUInt16)(c.V0)));
            a.WriteU16(c.S0 + 34, ((MUInt16)(c.V0)));
            // A zero halfword at +20 puts the low +2 edge in +8/+32 and the high edge in +20/+44;
            // a nonzero one swaps them, mirroring the second record, and SP+16 always holds the
            // value written to +8.
            c.V0 = a.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                a.WriteU16(c.SP + 32, ((MUInt16)(c.V1)));
            } else {
                a.WriteU16(c.SP + 32, ((MUInt16)(c.V1)));
                c.V0 = a.ReadU16(c.S1 + 132);
                c.V0 = c.A1 - c.V0;
                a.WriteU16(c.S0 + 32, ((MUInt16)(c.V0)));
                a.WriteU16(c.S0 + 8, ((MUInt16)(c.V0)));
                c.V1 = a.ReadU16(c.S1 + 132);
                a.WriteU16(c.SP + 16, ((MUInt16)(c.V0)));
                c.V1 = c.A1 + c.V1;
                c.V1 = c.V1 - 1;
                a.WriteU16(c.SP + 24, ((MUInt16)(c.V1)));
                a.WriteU16(c.S0 + 44, ((MUInt16)(c.V1)));
                a.WriteU16(c.S0 + 20, ((MUInt16)(c.V1)));
                goto l16;
            }
            c.V0 = a.ReadU16(c.S1 + 132);
            c.V0 = c.A1 - c.V0;
            a.WriteU16(c.S0 + 44, ((MUInt16)(c.V0)));
            a.WriteU16(c.S0 + 20, ((MUInt16)(c.V0)));
            c.V1 = a.ReadU16(c.S1 + 132);
            a.WriteU16(c.SP + 24, ((MUInt16)(c.V0)));
            c.V1 = c.A1 + c.V1;
            c.V1 = c.V1 - 1;
            a.WriteU16(c.SP + 16, ((MUInt16)(c.V1)));
            a.WriteU16(c.S0 + 32, ((MUInt16)(c.V1)));
            a.WriteU16(c.S0 + 8, ((MUInt16)(c.V1)));
        // SP+24 and SP+40 are raised by 1, so SP+40 - SP+32 is the full 2 × +134; the loop
        // subtracts the 1 again where it writes +20 and +44.
        l16: ;
            c.S3 = 0;
            c.FP = 2149056512;
            c.FP = c.FP - 21860;
            c.T4 = a.ReadU16(c.SP + 24);
            // S5 = 715827883 (715784192 | 43691) drives the divide-by-12 steps below: HI of i × S5
            // shifted right by 1, minus the sign, is i / 12, and i - 12 × (i / 12) is i mod 12.
            // For i = 13: HI = 2, 2 >> 1 = 1, and 13 - 12 = 1.
            c.S5 = 715784192;
            c.T4 = c.T4 + 1;
            a.WriteU16(c.SP + 24, ((MUInt16)(c.T4)));
            c.T4 = a.ReadU16(c.SP + 40);
            c.S5 = c.S5 | 43691;
            c.T4 = c.T4 + 1;
            a.WriteU16(c.SP + 40, ((MUInt16)(c.T4)));
            c.S0 = a.ReadU32(c.S0);
            c.T4 = c.S3 << 2;
            // One pass per record 3 through 14, with k = S3 = 0…11. Each pass reads the signed
            // first halfword of entries of a twelve-entry table of 4-byte items at 2149056512 -
            // 21860, runs SoTN_main.rsin on them, and scales the results by +146, +148 or +144 to
            // place the record's halfwords +8…+46 and its four three-byte groups.
            while (true) {
                Interrupts.Poll(c, m);
                a.WriteU32(c.SP + 48, c.T4);
                c.T4 = c.T4 + c.FP;
                a.WriteU32(c.SP + 56, c.T4);
                // rsin of entry k, shifted right by 5, times +146 and divided by 256 toward zero,
                // offsets +8 and +20 from the SP+16 and SP+24 edges.
                c.A0 = (MUInt32)(MInt16)a.ReadU16(c.T4);
                c.RA = 2149040088;
                SoTN_main.rsin(c, m);
                c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 146);
                c.V0 = (MUInt32)((MInt32)c.V0 >> 5);
                {
                    MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V0 = c.LO;
                // Adding 255 to a negative value before an arithmetic shift right by 8 makes the
                // division round toward zero: -300 gives -45 >> 8 = -1, where a plain shift would
                // give -2.
                if ((MInt32)(c.V0) >= 0) {
                    c.S7 = c.S3 + 1;
                } else {
                    c.S7 = c.S3 + 1;
                    c.V0 = c.V0 + 255;
                }
                {
                    MInt64 __m = ((MInt64)((MInt32)c.S7)) * ((MInt64)((MInt32)c.S5));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.T4 = a.ReadU16(c.SP + 16);
                c.V0 = (MUInt32)((MInt32)c.V0 >> 8);
                c.V1 = c.T4 + c.V0;
                a.WriteU16(c.S0 + 8, ((MUInt16)(c.V1)));
                c.T4 = a.ReadU16(c.SP + 24);
                c.V0 = c.T4 + c.V0;
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S0 + 20, ((MUInt16)(c.V0)));
                // Entry (k + 1) mod 12, whose address is kept in S6 for reuse, does the same for
                // +32 and +44.
                c.V0 = (MUInt32)((MInt32)c.S7 >> 31);
                c.V1 = c.HI;
                c.V1 = (MUInt32)((MInt32)c.V1 >> 1);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.S7 - c.V0;
                c.V0 = c.V0 << 2;
                c.S6 = c.V0 + c.FP;
                c.A0 = (MUInt32)(MInt16)a.ReadU16(c.S6);
                c.RA = 2149040208;
                SoTN_main.rsin(c, m);
                c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 146);
                c.V0 = (MUInt32)((MInt32)c.V0 >> 5);
                {
                    MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V0 = c.LO;
                if ((MInt32)(c.V0) >= 0) {
                    c.A0 = c.S3 + 6;
                } else {
                    c.A0 = c.S3 + 6;
                    c.V0 = c.V0 + 255;
                }
                {
                    MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.S5));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.T4 = a.ReadU16(c.SP + 16);
                c.V0 = (MUInt32)((MInt32)c.V0 >> 8);
                c.V1 = c.T4 + c.V0;
                a.WriteU16(c.S0 + 32, ((MUInt16)(c.V1)));
                c.T4 = a.ReadU16(c.SP + 24);
                c.V0 = c.T4 + c.V0;
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S0 + 44, ((MUInt16)(c.V0)));
                // Entry (k + 6) mod 12 scaled by +148 gives the shift A1 subtracted from +10 and
                // +34.
                c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = (MUInt32)((MInt32)c.V1 >> 1);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 2;
                c.A0 = c.A0 + c.FP;
                c.A0 = (MUInt32)(MInt16)a.ReadU16(c.A0);
                c.RA = 2149040328;
                SoTN_main.rsin(c, m);
                c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 148);
                c.V0 = (MUInt32)((MInt32)c.V0 >> 5);
                {
                    MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.A1 = c.LO;
                if ((MInt32)(c.A1) < 0) {
                    c.A1 = c.A1 + 255;
                }
                // S4 and S2 split the span from SP+32 to SP+40 into twelve equal parts: S4 = low +
                // span × k / 12 and S2 = low + span × (k + 1) / 12. With low 100 and span 24, k =
                // 3 gives 106 and 108.
                c.T4 = a.ReadU16(c.SP + 40);
                c.V1 = c.T4 << 16;
                c.T4 = a.ReadU16(c.SP + 32);
                c.V1 = (MUInt32)((MInt32)c.V1 >> 16);
                c.V0 = c.T4 << 16;
                c.V0 = (MUInt32)((MInt32)c.V0 >> 16);
                c.V1 = c.V1 - c.V0;
                {
                    MInt64 __m = ((MInt64)((MInt32)c.V1)) * ((MInt64)((MInt32)c.S3));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.A0 = c.LO;
                {
                    MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.S5));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V0 = c.HI;
                {
                    MInt64 __m = ((MInt64)((MInt32)c.V1)) * ((MInt64)((MInt32)c.S7));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V1 = c.LO;
                {
                    MInt64 __m = ((MInt64)((MInt32)c.V1)) * ((MInt64)((MInt32)c.S5));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.A1 = (MUInt32)((MInt32)c.A1 >> 8);
                c.A0 = (MUInt32)((MInt32)c.A0 >> 31);
                c.V0 = (MUInt32)((MInt32)c.V0 >> 1);
                c.V0 = c.V0 - c.A0;
                c.S4 = c.T4 + c.V0;
                c.V0 = c.S4 - c.A1;
                a.WriteU16(c.S0 + 10, ((MUInt16)(c.V0)));
                c.V1 = (MUInt32)((MInt32)c.V1 >> 31);
                c.V0 = c.HI;
                c.V0 = (MUInt32)((MInt32)c.V0 >> 1);
                c.V0 = c.V0 - c.V1;
                c.S2 = c.T4 + c.V0;
                c.A1 = c.S2 - c.A1;
                a.WriteU16(c.S0 + 34, ((MUInt16)(c.A1)));
                // Entry (k + 1) mod 12 again, scaled by +148, shifts +22 and +46 down from S4 and
                // S2.
                c.A0 = (MUInt32)(MInt16)a.ReadU16(c.S6);
                c.RA = 2149040508;
                SoTN_main.rsin(c, m);
                c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 148);
                c.V0 = (MUInt32)((MInt32)c.V0 >> 5);
                {
                    MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V1 = c.LO;
                if ((MInt32)(c.V1) < 0) {
                    c.V1 = c.V1 + 255;
                }
                c.V1 = (MUInt32)((MInt32)c.V1 >> 8);
                c.V0 = c.S4 - c.V1;
                c.V1 = c.S2 - c.V1;
                a.WriteU16(c.S0 + 22, ((MUInt16)(c.V0)));
                a.WriteU16(c.S0 + 46, ((MUInt16)(c.V1)));
                // The groups get (rsin + 4096) >> 6, times +144, divided by 256: bytes +4/+16 from
                // entry k, +5/+17 from k + 4, +6/+18 from k + 8, and +28/+40, +29/+41, +30/+42
                // from k + 1, k + 5 and k + 9, each mod 12.
                c.T4 = a.ReadU32(c.SP + 56);
                c.A0 = (MUInt32)(MInt16)a.ReadU16(c.T4);
                c.RA = 2149040576;
                SoTN_main.rsin(c, m);
                // An rsin result of 0 becomes 4096 >> 6 = 64 before scaling; with +144 = 256 that
                // stays 64 × 256 / 256 = 64.
                c.V0 = c.V0 + 4096;
                c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 144);
                c.V0 = (MUInt32)((MInt32)c.V0 >> 6);
                {
                    MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V0 = c.LO;
                if ((MInt32)(c.V0) >= 0) {
                    c.A0 = c.S3 + 4;
                } else {
                    c.A0 = c.S3 + 4;
                    c.V0 = c.V0 + 255;
                }
                {
                    MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.S5));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                // The logical shift yields the same low byte as an arithmetic one would, and the
                // byte stores keep only that byte.
                c.V0 = c.V0 >> 8;
                a.WriteU8(c.S0 + 16, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 4, ((MUInt8)(c.V0)));
                c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = (MUInt32)((MInt32)c.V1 >> 1);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 2;
                c.A0 = c.A0 + c.FP;
                c.A0 = (MUInt32)(MInt16)a.ReadU16(c.A0);
                c.RA = 2149040676;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096;
                c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 144);
                c.V0 = (MUInt32)((MInt32)c.V0 >> 6);
                {
                    MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V0 = c.LO;
                if ((MInt32)(c.V0) >= 0) {
                    c.A0 = c.S3 + 8;
                } else {
                    c.A0 = c.S3 + 8;
                    c.V0 = c.V0 + 255;
                }
                {
                    MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.S5));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V0 = c.V0 >> 8;
                a.WriteU8(c.S0 + 17, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 5, ((MUInt8)(c.V0)));
                c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = (MUInt32)((MInt32)c.V1 >> 1);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 2;
                c.A0 = c.A0 + c.FP;
                c.A0 = (MUInt32)(MInt16)a.ReadU16(c.A0);
                c.RA = 2149040776;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096;
                c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 144);
                c.V0 = (MUInt32)((MInt32)c.V0 >> 6);
                {
                    MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V0 = c.LO;
                if ((MInt32)(c.V0) < 0) {
                    c.V0 = c.V0 + 255;
                }
                c.V0 = c.V0 >> 8;
                a.WriteU8(c.S0 + 18, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 6, ((MUInt8)(c.V0)));
                c.A0 = (MUInt32)(MInt16)a.ReadU16(c.S6);
                c.RA = 2149040832;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096;
                c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 144);
                c.V0 = (MUInt32)((MInt32)c.V0 >> 6);
                {
                    MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V0 = c.LO;
                if ((MInt32)(c.V0) >= 0) {
                    c.A0 = c.S3 + 5;
                } else {
                    c.A0 = c.S3 + 5;
                    c.V0 = c.V0 + 255;
                }
                {
                    MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.S5));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V0 = c.V0 >> 8;
                a.WriteU8(c.S0 + 40, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 28, ((MUInt8)(c.V0)));
                c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = (MUInt32)((MInt32)c.V1 >> 1);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 2;
                c.A0 = c.A0 + c.FP;
                c.A0 = (MUInt32)(MInt16)a.ReadU16(c.A0);
                c.RA = 2149040932;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096;
                c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 144);
                c.V0 = (MUInt32)((MInt32)c.V0 >> 6);
                {
                    MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V0 = c.LO;
                if ((MInt32)(c.V0) >= 0) {
                    c.A0 = c.S3 + 9;
                } else {
                    c.A0 = c.S3 + 9;
                    c.V0 = c.V0 + 255;
                }
                {
                    MInt64 __m = ((MInt64)((MInt32)c.A0)) * ((MInt64)((MInt32)c.S5));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V0 = c.V0 >> 8;
                a.WriteU8(c.S0 + 41, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 29, ((MUInt8)(c.V0)));
                c.V0 = (MUInt32)((MInt32)c.A0 >> 31);
                c.V1 = c.HI;
                c.V1 = (MUInt32)((MInt32)c.V1 >> 1);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 2;
                c.A0 = c.A0 + c.FP;
                c.A0 = (MUInt32)(MInt16)a.ReadU16(c.A0);
                c.RA = 2149041032;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096;
                c.V1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 144);
                c.V0 = (MUInt32)((MInt32)c.V0 >> 6);
                {
                    MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.V1));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                c.V0 = c.LO;
                if ((MInt32)(c.V0) >= 0) {
                    c.S3 = c.S7;
                } else {
                    c.S3 = c.S7;
                    c.V0 = c.V0 + 255;
                }
                c.V0 = c.V0 >> 8;
                a.WriteU8(c.S0 + 42, ((MUInt8)(c.V0)));
                a.WriteU8(c.S0 + 30, ((MUInt8)(c.V0)));
                // Entry k's word grows by the signed halfword at +138 (128 from l0), so the next
                // call's rsin inputs move on.
                c.T4 = a.ReadU32(c.SP + 48);
                c.V0 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 138);
                c.A0 = c.T4 + c.FP;
                c.V1 = a.ReadU32(c.A0);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.A0, c.V0);
                // S3 already holds k + 1; the pass stops after k = 11, and S0 follows each
                // record's link to the next.
                c.V0 = (MUInt32)(((int)c.S3 < 12) ? 1 : 0);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.T4 = c.S3 << 2;
            }
            c.T4 = c.S3 << 2;
            c.RA = 2149041128;
            // Called on every path through l15, after all fourteen records are written.
            func_BA000_8017B37C_w0_026(c, m);
        // Restores all ten saved registers and pops the 104-byte frame; func_8017C3E8 performs the
        // same restore.
        l17: ;
            c.RA = a.ReadU32(c.SP + 100);
            c.FP = a.ReadU32(c.SP + 96);
            c.S7 = a.ReadU32(c.SP + 92);
            c.S6 = a.ReadU32(c.SP + 88);
            c.S5 = a.ReadU32(c.SP + 84);
            c.S4 = a.ReadU32(c.SP + 80);
            c.S3 = a.ReadU32(c.SP + 76);
            c.S2 = a.ReadU32(c.SP + 72);
            c.S1 = a.ReadU32(c.SP + 68);
            c.S0 = a.ReadU32(c.SP + 64);
            c.SP = c.SP + 104;
        }

        /// <summary>
        /// Only restores RA, FP and S0–S7 from SP+64…SP+100 and pops 104 bytes, matching
        /// EntityWeaponShieldSpell_w0_026's frame, so it gives correct registers only when SP
        /// points at such a frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8017C3E8(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            c.RA = a.ReadU32(c.SP + 100);
            c.FP = a.ReadU32(c.SP + 96);
            c.S7 = a.ReadU32(c.SP + 92);
            c.S6 = a.ReadU32(c.SP + 88);
            c.S5 = a.ReadU32(c.SP + 84);
            c.S4 = a.ReadU32(c.SP + 80);
            c.S3 = a.ReadU32(c.SP + 76);
            c.S2 = a.ReadU32(c.SP + 72);
            c.S1 = a.ReadU32(c.SP + 68);
            c.S0 = a.ReadU32(c.SP + 64);
            c.SP = c.SP + 104;
        }

        /// <summary>
        /// A0 is the entity (kept in S1). Four 8-byte blocks are copied from 2149056512 - 21636 … -
        /// 21612 into the 208-byte frame, then +44 picks the work: 0 obtains records and sets up, 1
        /// counts down a delay and then shrinks the offsets +156/+158, 2 waits again and spreads
        /// them until the entity is destroyed. Except on paths ending at l8 or in a destroy, l7
        /// offsets the blocks, prepares the geometry calls and runs RotTransPers4, whose result
        /// sets the record's +38 and bit 3 of +50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w0_026(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 208;
            a.WriteU32(c.SP + 188, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 200, c.RA);
            a.WriteU32(c.SP + 196, c.S3);
            a.WriteU32(c.SP + 192, c.S2);
            a.WriteU32(c.SP + 184, c.S0);
            c.A1 = 2149056512;
            c.A1 = c.A1 - 21636;
            // Each Left/Right pair reads or writes one word that may be unaligned, so each group
            // copies 8 bytes: -21636 to SP+96, -21628 to SP+104, -21620 to SP+112 and -21612 to
            // SP+120.
            c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = a.ReadWordRight(c.V0, c.A1);
            c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = a.ReadWordRight(c.V1, c.A1 + 4);
            a.WriteWordLeft(c.SP + 99, c.V0);
            a.WriteWordRight(c.SP + 96, c.V0);
            a.WriteWordLeft(c.SP + 103, c.V1);
            a.WriteWordRight(c.SP + 100, c.V1);
            c.A1 = 2149056512;
            c.A1 = c.A1 - 21628;
            c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = a.ReadWordRight(c.V0, c.A1);
            c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = a.ReadWordRight(c.V1, c.A1 + 4);
            a.WriteWordLeft(c.SP + 107, c.V0);
            a.WriteWordRight(c.SP + 104, c.V0);
            a.WriteWordLeft(c.SP + 111, c.V1);
            a.WriteWordRight(c.SP + 108, c.V1);
            c.A1 = 2149056512;
            c.A1 = c.A1 - 21620;
            c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = a.ReadWordRight(c.V0, c.A1);
            c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = a.ReadWordRight(c.V1, c.A1 + 4);
            a.WriteWordLeft(c.SP + 115, c.V0);
            a.WriteWordRight(c.SP + 112, c.V0);
            a.WriteWordLeft(c.SP + 119, c.V1);
            a.WriteWordRight(c.SP + 116, c.V1);
            c.A1 = 2149056512;
            c.A1 = c.A1 - 21612;
            c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = a.ReadWordRight(c.V0, c.A1);
            c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = a.ReadWordRight(c.V1, c.A1 + 4);
            a.WriteWordLeft(c.SP + 123, c.V0);
            a.WriteWordRight(c.SP + 120, c.V0);
            a.WriteWordLeft(c.SP + 127, c.V1);
            a.WriteWordRight(c.SP + 124, c.V1);
            // The pointer list at SP+144…SP+156 is SP+96, SP+104, SP+120, SP+112, the last two
            // blocks in swapped order, and it is copied to SP+128…SP+140 for the RotTransPers4
            // arguments.
            c.V0 = c.SP + 96;
            a.WriteU32(c.SP + 144, c.V0);
            c.V0 = c.SP + 104;
            a.WriteU32(c.SP + 148, c.V0);
            c.V0 = c.SP + 120;
            a.WriteU32(c.SP + 152, c.V0);
            c.V0 = c.SP + 112;
            a.WriteU32(c.SP + 156, c.V0);
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 - 21780);
            c.V1 = a.ReadU32(c.SP + 144);
            c.A0 = a.ReadU32(c.SP + 148);
            c.A1 = a.ReadU32(c.SP + 152);
            c.A2 = a.ReadU32(c.SP + 156);
            a.WriteU32(c.SP + 128, c.V1);
            a.WriteU32(c.SP + 132, c.A0);
            a.WriteU32(c.SP + 136, c.A1);
            a.WriteU32(c.SP + 140, c.A2);
            // Variant nonzero gives S2 = 298 and S3 = 128, variant zero S2 = 274 and S3 = 0; S2
            // becomes the record's +14 and S3 is added to four bytes read from 2149056512 - 21795,
            // - 21793, - 21791 and - 21789.
            if (c.V0 == 0) {
                c.S2 = 298;
            } else {
                c.S2 = 298;
                c.S3 = 128;
                goto l0;
            }
            c.S2 = 274;
            c.S3 = 0;
        l0: ;
            // With any of bits 8–14 (32512) of the halfword at +48 set, the entity pointed to by
            // +140 must have a nonzero halfword at +38, or this entity is destroyed at once.
            c.V0 = a.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 32512;
            if (c.V0 != 0) {
                c.V0 = a.ReadU32(c.S1 + 140);
                c.V0 = a.ReadU16(c.V0 + 38);
                if (c.V0 == 0) {
                    goto l4;
                }
            }
            // State 1 goes to the block after this test, 0 continues below, 2 goes to l3, and any
            // other value, negative or above 2, goes straight to l7.
            c.V1 = a.ReadU16(c.S1 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (MUInt32)(((MInt32)c.V1 < 2) ? 1 : 0);
            } else {
                c.V0 = (MUInt32)(((MInt32)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto l7;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto l7;
                    } else {
                        goto l3;
                    }
                }
                // State 0 splits on the same bits 8–14 of +48.
                c.V0 = a.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 32512;
                if (c.V0 == 0) {
                    c.A0 = 4;
                } else {
                    // The function at 2147745792 - 14408 gets A0 = 4 and A1 = 4; a -1 result
                    // destroys the entity. Otherwise +52 gains bits 23 and 26 (75497472), every
                    // record along the chain from the first gets +50 = 8 until a zero link, +44
                    // advances and the method returns without drawing.
                    c.A0 = 4;
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14408);
                    c.A1 = 4;
                    c.RA = 2149041608;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (MUInt32)((MInt32)c.V0 >> 16);
                    c.V1 = 4294967295;
                    if (c.V0 == c.V1) {
                        a.WriteU32(c.S1 + 100, c.V0);
                        goto l4;
                    } else {
                        a.WriteU32(c.S1 + 100, c.V0);
                        c.V1 = a.ReadU32(c.S1 + 100);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936;
                        c.V1 = c.V1 + 28652;
                        c.S0 = c.V0 + c.V1;
                        c.V0 = a.ReadU32(c.S1 + 52);
                        c.V1 = 75497472;
                        c.V0 = c.V0 | c.V1;
                        if (c.S0 == 0) {
                            a.WriteU32(c.S1 + 52, c.V0);
                        } else {
                            a.WriteU32(c.S1 + 52, c.V0);
                            c.V0 = 8;
                            do {
                                Interrupts.Poll(c, m);
                                a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
                                c.S0 = a.ReadU32(c.S0);
                            } while (c.S0 != 0);
                        }
                        c.V0 = a.ReadU16(c.S1 + 44);
                        c.V0 = c.V0 + 1;
                        a.WriteU16(c.S1 + 44, ((MUInt16)(c.V0)));
                        goto l8;
                    }
                }
                // The function at 2147745792 - 14408 gets A0 = 4 and A1 = 1. On success: +156 =
                // 160, +158 = 96, +52 gains bits 23 and 26, +124 = 65280 (the low half of
                // 4294967040), +150 = 40, +154 = 384, +130 = 0, +126 = byte +48 × 512, and +128 a
                // delay of SoTN_main.rand modulo 15.
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 2149041752;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (MUInt32)((MInt32)c.V0 >> 16);
                c.V1 = 4294967295;
                if (c.V0 == c.V1) {
                    a.WriteU32(c.S1 + 100, c.V0);
                    goto l4;
                } else {
                    a.WriteU32(c.S1 + 100, c.V0);
                    c.V0 = 160;
                    a.WriteU16(c.S1 + 156, ((MUInt16)(c.V0)));
                    c.V0 = 96;
                    a.WriteU16(c.S1 + 158, ((MUInt16)(c.V0)));
                    c.V0 = a.ReadU32(c.S1 + 52);
                    c.V1 = 75497472;
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32(c.S1 + 52, c.V0);
                    c.RA = 2149041808;
                    SoTN_main.rand(c, m);
                    // 2290614272 | 34953 = 2290649225 acts as a signed multiplier: HI + x, shifted
                    // right by 3, minus the sign, is x / 15, and x - 15 × (x / 15) is x mod 15. x
                    // = 100 gives 6 and 100 - 90 = 10.
                    c.A1 = 2290614272;
                    c.A1 = c.A1 | 34953;
                    c.V1 = 4294967040;
                    a.WriteU16(c.S1 + 124, ((MUInt16)(c.V1)));
                    c.V1 = 40;
                    a.WriteU16(c.S1 + 150, ((MUInt16)(c.V1)));
                    c.V1 = 384;
                {
                    MInt64 __m = ((MInt64)((MInt32)c.V0)) * ((MInt64)((MInt32)c.A1));
                    c.LO = ((MUInt32)(__m));
                    c.HI = ((MUInt32)(__m >> 32));
                }
                    c.A0 = a.ReadU32(c.S1 + 100);
                    c.A1 = 2148007936;
                    c.A1 = c.A1 + 28652;
                    a.WriteU16(c.S1 + 130, ((MUInt16)(0)));
                    a.WriteU16(c.S1 + 154, ((MUInt16)(c.V1)));
                    c.V1 = c.A0 << 1;
                    c.V1 = c.V1 + c.A0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.A0;
                    c.V1 = c.V1 << 2;
                    c.A0 = a.ReadU8(c.S1 + 48);
                    c.S0 = c.V1 + c.A1;
                    // +126 = byte +48 × 512: a byte of 3 gives 1536.
                    c.A0 = c.A0 << 9;
                    a.WriteU16(c.S1 + 126, ((MUInt16)(c.A0)));
                    c.A0 = (MUInt32)((MInt32)c.V0 >> 31);
                    c.V1 = c.HI;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (MUInt32)((MInt32)c.V1 >> 3);
                    c.V1 = c.V1 - c.A0;
                    c.A0 = c.V1 << 4;
                    c.A0 = c.A0 - c.V1;
                    c.V0 = c.V0 - c.A0;
                    a.WriteU16(c.S1 + 128, ((MUInt16)(c.V0)));
                    // The record gets +26 = 25, +14 = S2, bytes +12/+24/+36/+48 from 2149056512 -
                    // 21796, - 21794, - 21792, - 21790, bytes +13/+25/+37/+49 from - 21795, -
                    // 21793, - 21791, - 21789 plus S3, +38 = 0 and +50 = 113.
                    c.V0 = 25;
                    a.WriteU16(c.S0 + 26, ((MUInt16)(c.V0)));
                    a.WriteU16(c.S0 + 14, ((MUInt16)(c.S2)));
                    c.V0 = 2149056512;
                    c.V0 = a.ReadU8(c.V0 - 21796);
                    a.WriteU8(c.S0 + 12, ((MUInt8)(c.V0)));
                    c.V0 = 2149056512;
                    c.V0 = a.ReadU8(c.V0 - 21795);
                    c.V1 = c.S3;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU8(c.S0 + 13, ((MUInt8)(c.V0)));
                    c.V0 = 2149056512;
                    c.V0 = a.ReadU8(c.V0 - 21794);
                    a.WriteU8(c.S0 + 24, ((MUInt8)(c.V0)));
                    c.V0 = 2149056512;
                    c.V0 = a.ReadU8(c.V0 - 21793);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU8(c.S0 + 25, ((MUInt8)(c.V0)));
                    c.V0 = 2149056512;
                    c.V0 = a.ReadU8(c.V0 - 21792);
                    c.A3 = 65536;
                    a.WriteU8(c.S0 + 36, ((MUInt8)(c.V0)));
                    c.V0 = 2149056512;
                    c.V0 = a.ReadU8(c.V0 - 21791);
                    c.A3 = c.A3 | 90;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU8(c.S0 + 37, ((MUInt8)(c.V0)));
                    c.V0 = 2149056512;
                    c.V0 = a.ReadU8(c.V0 - 21790);
                    c.A2 = 0;
                    a.WriteU8(c.S0 + 48, ((MUInt8)(c.V0)));
                    c.V0 = 2149056512;
                    c.V0 = a.ReadU8(c.V0 - 21789);
                    c.A0 = c.S1;
                    a.WriteU16(c.S0 + 38, ((MUInt16)(0)));
                    c.V0 = c.V0 + c.V1;
                    a.WriteU8(c.S0 + 49, ((MUInt8)(c.V0)));
                    // The function at 2147745792 - 14348 receives the entity, A1 = ((variant + 1)
                    // << 14) + 65626 (82010 for variant 0) and A2 = 0; +44 then advances and
                    // drawing follows at l7.
                    c.A1 = 2149056512;
                    c.A1 = a.ReadU32(c.A1 - 21780);
                    c.V0 = 113;
                    a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14348);
                    c.A1 = c.A1 + 1;
                    c.A1 = c.A1 << 14;
                    c.A1 = c.A1 + c.A3;
                    c.RA = 2149042132;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU16(c.S1 + 44);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S1 + 44, ((MUInt16)(c.V0)));
                    goto l7;
                }
            }
            // State 1 splits on bits 8–14 of +48 again.
            c.V0 = a.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 32512;
            if (c.V0 == 0) {
                c.T2 = 0;
            } else {
                c.T2 = 0;
                // +128 counts up by 1, and four chain records from this entity's first are
                // visited; the one at index (+128 / 2) mod 4 gets a copy of the +140 entity's
                // first record, its own link kept, when that entity's signed +156 is positive, or
                // else bit 3 of its +50 set. +128 = 7 picks index 3, so each index is chosen on
                // two calls out of eight; no drawing follows.
                c.A0 = 2148007936;
                c.A0 = c.A0 + 28652;
                c.V0 = a.ReadU16(c.S1 + 128);
                c.V1 = a.ReadU32(c.S1 + 100);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S1 + 128, ((MUInt16)(c.V0)));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = a.ReadU32(c.S1 + 140);
                c.V0 = c.V0 << 2;
                c.V1 = a.ReadU32(c.V1 + 100);
                c.S0 = c.V0 + c.A0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.T3 = c.V0 + c.A0;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S1 + 128);
                    // <<16 then >>17 takes the 16-bit count, sign-extended, divided by 2; the +3
                    // bias makes the following >>2 round toward zero, so the subtraction leaves a
                    // signed remainder mod 4.
                    c.V0 = c.V0 << 16;
                    c.V1 = (MUInt32)((MInt32)c.V0 >> 17);
                    if ((MInt32)(c.V1) >= 0) {
                        c.V0 = c.V1;
                    } else {
                        c.V0 = c.V1;
                        c.V0 = c.V1 + 3;
                    }
                    c.V0 = (MUInt32)((MInt32)c.V0 >> 2);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V1 - c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (MUInt32)((MInt32)c.V0 >> 16);
                    if (c.T2 == c.V0) {
                        c.V0 = a.ReadU32(c.S1 + 140);
                        c.V0 = (MUInt32)(MInt16)a.ReadU16(c.V0 + 156);
                        if ((MInt32)(c.V0) <= 0) {
                            c.A3 = c.S0;
                        } else {
                            c.A3 = c.S0;
                            c.T1 = a.ReadU32(c.S0);
                            c.A2 = c.T3;
                            c.T0 = c.A2 + 48;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V0 = a.ReadU32(c.A2);
                                c.V1 = a.ReadU32(c.A2 + 4);
                                c.A0 = a.ReadU32(c.A2 + 8);
                                c.A1 = a.ReadU32(c.A2 + 12);
                                a.WriteU32(c.A3, c.V0);
                                a.WriteU32(c.A3 + 4, c.V1);
                                a.WriteU32(c.A3 + 8, c.A0);
                                a.WriteU32(c.A3 + 12, c.A1);
                                c.A2 = c.A2 + 16;
                                if (c.A2 == c.T0) {
                                    break;
                                }
                                c.A3 = c.A3 + 16;
                            }
                            c.A3 = c.A3 + 16;
                            c.V0 = a.ReadU32(c.A2);
                            a.WriteU32(c.A3, c.V0);
                            a.WriteU32(c.S0, c.T1);
                            // The link read at the loop's end is skipped here because S0 has
                            // already moved on to T1.
                            c.S0 = c.T1;
                            goto l1;
                        }
                        c.V0 = a.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 | 8;
                        a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
                    }
                    c.S0 = a.ReadU32(c.S0);
                l1: ;
                    c.T2 = c.T2 + 1;
                    c.V0 = (MUInt32)(((int)c.T2 < 4) ? 1 : 0);
                } while (c.V0 != 0);
                goto l8;
            }
            // +126 grows by +150 on each call (40 from state 0). While +128 is nonzero it counts
            // down; once zero, +156 and +158 drop by 6 per call and stop at 0, which from 160 and
            // 96 takes 27 and 16 calls.
            c.V0 = a.ReadU16(c.S1 + 126);
            c.V1 = a.ReadU16(c.S1 + 150);
            c.A0 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S1 + 126, ((MUInt16)(c.V0)));
            if (c.A0 != 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = a.ReadU16(c.S1 + 156);
                c.V0 = c.V0 - 6;
                a.WriteU16(c.S1 + 156, ((MUInt16)(c.V0)));
                c.V0 = c.V0 << 16;
                if ((MInt32)(c.V0) <= 0) {
                    a.WriteU16(c.S1 + 156, ((MUInt16)(0)));
                }
                c.V0 = a.ReadU16(c.S1 + 158);
                c.V0 = c.V0 - 6;
                a.WriteU16(c.S1 + 158, ((MUInt16)(c.V0)));
                c.V0 = c.V0 << 16;
                if ((MInt32)(c.V0) > 0) {
                    goto l2;
                }
                a.WriteU16(c.S1 + 158, ((MUInt16)(0)));
                goto l2;
            }
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 128, ((MUInt16)(c.V0)));
        // When the +140 entity's +44 is 8 this entity moves to state 2 and gets a fresh delay of
        // rand & 15 (0…15) in +128.
        l2: ;
            c.V0 = a.ReadU32(c.S1 + 140);
            c.V1 = a.ReadU16(c.V0 + 44);
            c.V0 = 8;
            if (c.V1 != c.V0) {
                goto l7;
            } else {
                c.V0 = a.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S1 + 44, ((MUInt16)(c.V0)));
                c.RA = 2149042604;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 15;
                goto l6;
            }
        // +126 still grows by +150; after the delay, +156 grows by 6 and +158 falls by 6 per call,
        // and the entity is destroyed once +158 is below -128, from 0 on the 22nd call (-132).
        l3: ;
            c.V0 = a.ReadU16(c.S1 + 126);
            c.V1 = a.ReadU16(c.S1 + 150);
            c.A0 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S1 + 126, ((MUInt16)(c.V0)));
            if (c.A0 != 0) {
                c.V0 = c.A0;
                goto l5;
            }
            c.V0 = c.A0;
            c.V1 = a.ReadU16(c.S1 + 156);
            c.V0 = a.ReadU16(c.S1 + 158);
            c.V1 = c.V1 + 6;
            c.V0 = c.V0 - 6;
            a.WriteU16(c.S1 + 158, ((MUInt16)(c.V0)));
            c.V0 = c.V0 << 16;
            c.V0 = (MUInt32)((MInt32)c.V0 >> 16);
            c.V0 = (MUInt32)(((MInt32)c.V0 < -128) ? 1 : 0);
            if (c.V0 == 0) {
                a.WriteU16(c.S1 + 156, ((MUInt16)(c.V1)));
                goto l7;
            }
            a.WriteU16(c.S1 + 156, ((MUInt16)(c.V1)));
        // Shared destroy exit; the frame is then restored at l8.
        l4: ;
            c.A0 = c.S1;
            c.RA = 2149042688;
            DestroyEntity_w0_026(c, m);
            goto l8;
        l5: ;
            c.V0 = c.V0 - 1;
        l6: ;
            a.WriteU16(c.S1 + 128, ((MUInt16)(c.V0)));
        // +156 is added to the first halfword and +158 to the second halfword of each of the four
        // 8-byte blocks, so the four blocks shift together.
        l7: ;
            c.V0 = a.ReadU16(c.SP + 96);
            c.V1 = a.ReadU16(c.S1 + 156);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.SP + 96, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.SP + 104);
            c.V1 = a.ReadU16(c.S1 + 156);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.SP + 104, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.SP + 112);
            c.V1 = a.ReadU16(c.S1 + 156);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.SP + 112, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.SP + 120);
            c.V1 = a.ReadU16(c.S1 + 156);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.SP + 120, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.SP + 98);
            c.V1 = a.ReadU16(c.S1 + 158);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.SP + 98, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.SP + 106);
            c.V1 = a.ReadU16(c.S1 + 158);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.SP + 106, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.SP + 114);
            c.V1 = a.ReadU16(c.S1 + 158);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.SP + 114, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.SP + 122);
            c.V1 = a.ReadU16(c.S1 + 158);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.SP + 122, ((MUInt16)(c.V0)));
            // Three halfwords at SP+40 (+124, +126, +130) go to RotMatrix; three words at SP+48
            // (0, 16 and the signed +154) go to TransMatrix.
            c.V0 = a.ReadU16(c.S1 + 124);
            a.WriteU16(c.SP + 40, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.S1 + 126);
            a.WriteU16(c.SP + 42, ((MUInt16)(c.V0)));
            c.V0 = a.ReadU16(c.S1 + 130);
            a.WriteU16(c.SP + 44, ((MUInt16)(c.V0)));
            c.V0 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 154);
            c.A0 = 640;
            a.WriteU32(c.SP + 48, 0);
            a.WriteU32(c.SP + 56, c.V0);
            c.V0 = 16;
            a.WriteU32(c.SP + 52, c.V0);
            c.RA = 2149042928;
            // SetGeomScreen gets 640 and SetGeomOffset the signed halfwords at +2 and +6.
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 2);
            c.A1 = (MUInt32)(MInt16)a.ReadU16(c.S1 + 6);
            c.RA = 2149042944;
            SoTN_main.SetGeomOffset(c, m);
            // The matrix at SP+64 is filled by RotMatrix and TransMatrix before SetRotMatrix and
            // SetTransMatrix receive it, so the two setters must stay after the two builders.
            c.A0 = c.SP + 40;
            c.S0 = c.SP + 64;
            c.A1 = c.S0;
            c.RA = 2149042960;
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S0;
            c.A1 = c.SP + 48;
            c.RA = 2149042972;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149042980;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149042988;
            SoTN_main.SetTransMatrix(c, m);
            // RotTransPers4 gets the four block pointers in A0–A3 and, on the stack at
            // SP+16…SP+28, pointers to the record's +8, +20, +44 and +32, followed by SP+160 and
            // SP+164 at SP+32 and SP+36.
            c.V1 = a.ReadU32(c.S1 + 100);
            c.V0 = c.SP + 160;
            a.WriteU32(c.SP + 32, c.V0);
            c.V0 = c.SP + 164;
            a.WriteU32(c.SP + 36, c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = c.S0 + 8;
            a.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.S0 + 20;
            a.WriteU32(c.SP + 20, c.V0);
            c.V0 = c.S0 + 44;
            a.WriteU32(c.SP + 24, c.V0);
            c.V0 = c.S0 + 32;
            a.WriteU32(c.SP + 28, c.V0);
            c.A0 = a.ReadU32(c.SP + 128);
            c.A1 = a.ReadU32(c.SP + 132);
            c.A2 = a.ReadU32(c.SP + 136);
            c.A3 = a.ReadU32(c.SP + 140);
            c.RA = 2149043096;
            SoTN_main.RotTransPers4(c, m);
            // A result of 1 through 446 (V0 - 1, unsigned, below 446) clears bit 3 of the record's
            // +50, sets byte +7 to 4 and +38 to 436, or to 446 when +126 mod 4096 lies in
            // 2305…3839; 0 or anything above 446 leaves bit 3 set. +126 = 3000 gives 695, below
            // 1535, so 446.
            c.V0 = c.V0 - 1;
            c.V1 = a.ReadU16(c.S0 + 50);
            c.V0 = (MUInt32)(((MUInt32)(c.V0) < 446) ? 1 : 0);
            c.V1 = c.V1 | 8;
            if (c.V0 == 0) {
                a.WriteU16(c.S0 + 50, ((MUInt16)(c.V1)));
            } else {
                a.WriteU16(c.S0 + 50, ((MUInt16)(c.V1)));
                c.V0 = 436;
                a.WriteU16(c.S0 + 38, ((MUInt16)(c.V0)));
                c.V0 = a.ReadU16(c.S1 + 126);
                c.V0 = c.V0 & 4095;
                c.V0 = c.V0 - 2305;
                c.V0 = (MUInt32)(((MUInt32)(c.V0) < 1535) ? 1 : 0);
                if (c.V0 == 0) {
                    c.V1 = 4;
                } else {
                    c.V1 = 4;
                    c.V0 = 446;
                    a.WriteU16(c.S0 + 38, ((MUInt16)(c.V0)));
                }
                c.V0 = a.ReadU16(c.S0 + 50);
                a.WriteU8(c.S0 + 7, ((MUInt8)(c.V1)));
                c.V0 = c.V0 & 65527;
                a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
            }
        // Restores RA and S0–S3 and pops the 208-byte frame.
        l8: ;
            c.RA = a.ReadU32(c.SP + 200);
            c.S3 = a.ReadU32(c.SP + 196);
            c.S2 = a.ReadU32(c.SP + 192);
            c.S1 = a.ReadU32(c.SP + 188);
            c.S0 = a.ReadU32(c.SP + 184);
            c.SP = c.SP + 208;
        }

        /// <summary>
        /// Continues func_ptr_80170024_w0_026's state-0 allocation from a point where V0 holds the
        /// sign-extended result, V1 = -1, S1 the entity and SP a 208-byte frame laid out as in that
        /// method. It stores the result at +100, then either destroys the entity (result -1) or
        /// gives +52 bits 23 and 26, sets +50 = 8 along the record chain and advances +44, and
        /// restores that frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8017C5D4_w0_026(CpuContext  c, IMemory  m) {
            PSMemory a = (PSMemory)m;
            if (c.V0 == c.V1) {
                a.WriteU32(c.S1 + 100, c.V0);
            } else {
                a.WriteU32(c.S1 + 100, c.V0);
                c.V1 = a.ReadU32(c.S1 + 100);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S1 + 52);
                c.V1 = 75497472;
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0) {
                    a.WriteU32(c.S1 + 52, c.V0);
                } else {
                    a.WriteU32(c.S1 + 52, c.V0);
                    c.V0 = 8;
                    do {
                        Interrupts.Poll(c, m);
                        a.WriteU16(c.S0 + 50, ((MUInt16)(c.V0)));
                        c.S0 = a.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                c.V0 = a.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S1 + 44, ((MUInt16)(c.V0)));
                goto l0;
            }
            c.A0 = c.S1;
            c.RA = 2149042688;
            DestroyEntity_w0_026(c, m);
        l0: ;
            c.RA = a.ReadU32(c.SP + 200);
            c.S3 = a.ReadU32(c.SP + 196);
            c.S2 = a.ReadU32(c.SP + 192);
            c.S1 = a.ReadU32(c.SP + 188);
            c.S0 = a.ReadU32(c.SP + 184);
            c.SP = c.SP + 208;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w0_026(CpuContext  c, IMemory  m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w0_026(CpuContext  c, IMemory  m) {
            // no operation
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w0_026(CpuContext  c, IMemory  m) {
            // no operation
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w0_026(CpuContext  c, IMemory  m) {
            // no operation
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w0_026(CpuContext  c, IMemory  m) {
            // no operation
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w0_026(CpuContext  c, IMemory  m) {
            // no operation
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w0_026(CpuContext  c, IMemory  m) {
            // no operation
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w0_026(CpuContext  c, IMemory  m) {
            // no operation
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w0_026(CpuContext  c, IMemory  m) {
            // no operation
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w0_026(CpuContext  c, IMemory  m) {
            // no operation
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w0_026(CpuContext  c, IMemory  m) {
            // no operation
        }

        /// <summary>
        /// Puts 26 in V0, the register callers read results from.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w0_026(CpuContext  c, IMemory  m) {
            c.V0 = 26;
        }
    }
}
