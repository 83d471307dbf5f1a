/*
 * Cutscene and entity-step routines for bo5, written at register level: methods take arguments in
 * the CpuContext registers A0 and A1, return values in V0, and keep stack frames in emulated
 * memory through SP. Shared cutscene state sits at offsets from 2149253120. BO5_SetCutsceneScript
 * fills that state, resets it through BO5_CutsceneUnk1, and stores node pointers that
 * BO5_CutsceneUnk4 later picks by the index at 21834. BO5_DrawCutsceneActorName writes its own
 * entry index to the same block. The wrapper methods run PreHook.Run first and skip their _Impl
 * body when it returns false. Indirect calls go through function pointers read from memory and
 * passed to Dispatcher.Call.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled.Translation;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo5
    {
        /// <summary>
        /// Runs an entity's one-time setup; the entity pointer is in A0. When the halfword at
        /// entity+44 is zero, it calls BO5_InitializeEntity with A0 = 2149056512 + 1264. It then
        /// sets byte +70 to 24, byte +71 to 4, halfword +16 to -48 and halfword +18 to -2. This
        /// method does not advance +44 itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A4430(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            // Opens a 24-byte frame that saves S0 and RA, so S0 can hold the entity pointer across
            // the call. The epilogue restores both.
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1264u;
                c.RA = 2149205088u;
                BO5_InitializeEntity(c, m);
                c.V0 = 24u;
                a.WriteU8(c.S0 + 70u, (byte)c.V0);
                c.V0 = 4u;
                a.WriteU8(c.S0 + 71u, (byte)c.V0);
                // 4294967248 truncates to the halfword 0xFFD0, which is -48 as a signed 16-bit
                // value; 4294967294 gives -2 the same way.
                c.V0 = 4294967248u;
                a.WriteU16(c.S0 + 16u, (ushort)c.V0);
                c.V0 = 4294967294u;
                a.WriteU16(c.S0 + 18u, (ushort)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Advances an entity through a sequence of states kept in the halfword at entity+44, with
        /// the entity in A0. A step of 5 or more does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A4494(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44u);
            // Steps 0 to 4 index a table of code addresses; any larger step goes straight to the
            // epilogue.
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else
            {
                c.V0 = c.V1 << 2;
                // The table word is read from 2149187584 - 1992 + step*4. For example, step 2
                // reads 2149187584 - 1992 + 8.
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 1992u);
                uint switchv_value = c.V0;
                // Each table word is matched against the label addresses below. A word that
                // matches none is handed to Dispatcher.Call instead.
                if (switchv_value <= 2149205216u)
                {
                    if (switchv_value == 2149205200u) goto L_801A44D0;
                    if (switchv_value == 2149205216u) goto L_801A44E0; 
                } 
                else
                {
                    if (switchv_value == 2149205268u) goto L_801A4528;
                    if (switchv_value == 2149205328u) goto L_801A456C;
                    if (switchv_value == 2149205384u) goto L_801A45A8;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            // First state: initialise with A0 = 2149056512 + 1156, then fall through into the next
            // state's check in the same call.
            L_801A44D0:;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1156u;
                c.RA = 2149205216u;
                BO5_InitializeEntity(c, m);
            L_801A44E0:;
                c.V0 = 2149056512u;
                c.V0 = a.ReadU32(c.V0 + 1756u);
                // While the word at 2149056512 + 1756 is zero, the step is left unchanged and the
                // method exits with V0 = 1, so a later call lands here again.
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                    goto L_801A45A8;
                }
                // Once that word is nonzero, 1 is stored at 2148073472 + 31016 and 820 at
                // 2148073472 + 30992, and step + 1 is written at L_801A458C.
                c.V0 = 1u;
                c.At = 2148073472u;
                a.WriteU32(c.At + 31016u, c.V0);
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V1 = 820u;
                c.At = 2148073472u;
                a.WriteU32(c.At + 30992u, c.V1);
                c.V0 = c.V0 + 1u;
                goto L_801A458C;
            L_801A4528:;
                // Calls the pointer at 2147745792 - 14344; a nonzero V0 leaves the step unchanged.
                // On zero it loads the word at 30992 into A0, clears 31016, and calls the pointer
                // at 2147745792 - 14372 through the shared tail.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14344u);
                c.RA = 2149205288u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u) {
                    goto L_801A45A8;
                }
                c.A0 = 2148073472u;
                c.A0 = a.ReadU32(c.A0 + 30992u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372u);
                c.At = 2148073472u;
                a.WriteU32(c.At + 31016u, 0u);
                goto L_801A4560;
            // Waits until the word at 2149056512 + 2932 is zero. It then calls the pointer at
            // 2147745792 - 14372 with A0 = 145 and advances the step.
            L_801A456C:;
                c.V0 = 2149056512u;
                c.V0 = a.ReadU32(c.V0 + 2932u);
                if (c.V0 != 0u)
                {
                    c.A0 = 145u;
                    goto L_801A45A8;
                }
                c.A0 = 145u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372u);
            // Shared tail: after the call, the step is re-read from the entity because V0 was
            // overwritten by the callee, and then step + 1 is stored.
            L_801A4560:;
                c.RA = 2149205368u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
            L_801A458C:;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
        L_801A45A8:;
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Runs the registered pre-hook; if PreHook.Run returns false, BO5_CutsceneUnk1_Impl is
        /// skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_CutsceneUnk1(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(ScriptFunctions_bo5.BO5_CutsceneUnk1, c, m))
            {
                return;
            }

            BO5_CutsceneUnk1_Impl(c, m);
        }

        /// <summary>
        /// Resets the cutscene state at 2149253120. Halfwords 21830 and 21832 get 2, the index at
        /// 21834 and halfword 21838 are cleared, byte 21842 gets 0 and byte 21843 gets 8. Halfword
        /// 21826 becomes the halfword at 21828 plus 20, so 100 gives 120. Clearing 21834 makes
        /// BO5_CutsceneUnk4 use the first stored node pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_CutsceneUnk1_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            c.V0 = 2u;
            c.At = 2149253120u;
            a.WriteU16(c.At + 21832u, (ushort)c.V0);
            c.At = 2149253120u;
            a.WriteU16(c.At + 21830u, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = a.ReadU16(c.V0 + 21828u);
            c.V1 = 8u;
            c.At = 2149253120u;
            a.WriteU16(c.At + 21834u, (ushort)0u);
            c.At = 2149253120u;
            a.WriteU16(c.At + 21838u, (ushort)0u);
            c.At = 2149253120u;
            a.WriteU8(c.At + 21842u, (byte)0u);
            c.At = 2149253120u;
            a.WriteU8(c.At + 21843u, (byte)c.V1);
            c.V0 = c.V0 + 20u;
            c.At = 2149253120u;
            a.WriteU16(c.At + 21826u, (ushort)c.V0);
        }

        /// <summary>
        /// Pre-hook gate for BO5_SetCutsceneScript_Impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_SetCutsceneScript(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(ScriptFunctions_bo5.BO5_SetCutsceneScript, c, m))
            {
                return;
            }

            BO5_SetCutsceneScript_Impl(c, m);
        }

        /// <summary>
        /// Starts a cutscene from the script pointer in A0. It calls the pointer at 2147745792 -
        /// 14408 with A0 = 6 and A1 = 7 and treats the sign-extended 16-bit result as an entry
        /// index, where -1 means none. On -1 it stores 0 at 21876 and returns V0 = 0. Otherwise it
        /// records the script and index, resets state through BO5_CutsceneUnk1, configures eight
        /// chained entries and returns V0 = 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_SetCutsceneScript_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            // The 32-byte frame saves S0, S1 and RA; S1 keeps the script pointer across both
            // calls.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 7u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149205528u;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 2149253120u;
            c.S0 = c.S0 + 21876u;
            // Shifting left 16 and then arithmetically right 16 sign-extends the low halfword, so
            // 0xFFFF becomes 4294967295 and compares equal to V1.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295u;
            if (c.V0 != c.V1)
            {
                a.WriteU32(c.S0, c.V0);
            } else
            {
                a.WriteU32(c.S0, c.V0);
                a.WriteU32(c.S0, 0u);
                c.V0 = 0u;
                goto L_801A47B8;
            }
            // Stores the script pointer at 21820, clears halfword 21880, and sets 21868 and 21872
            // to -1 before the reset call.
            c.At = 2149253120u;
            a.WriteU32(c.At + 21820u, c.S1);
            c.At = 2149253120u;
            a.WriteU16(c.At + 21880u, (ushort)0u);
            c.At = 2149253120u;
            a.WriteU32(c.At + 21872u, c.V1);
            c.At = 2149253120u;
            a.WriteU32(c.At + 21868u, c.V1);
            c.RA = 2149205608u;
            BO5_CutsceneUnk1(c, m);
            // Entry address = 2148007936 + 28652 + index*52. The shifts and adds build 3i, 12i,
            // 13i and then 52i, so index 3 gives an offset of 156.
            c.V1 = a.ReadU32(c.S0 + 0u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.V0 = c.V0 + c.V1;
            c.At = 2149253120u;
            a.WriteU32(c.At + 21844u, c.V0);
            // Follows each entry's first word as the next pointer, setting halfword +50 to 8 on
            // each entry and saving six entries at 21844 through 21864 in order. There is no null
            // check, so the chain must hold at least eight entries.
            c.V1 = a.ReadU32(c.V0 + 0u);
            c.A2 = 8u;
            a.WriteU16(c.V0 + 50u, (ushort)c.A2);
            c.At = 2149253120u;
            a.WriteU32(c.At + 21848u, c.V1);
            c.V0 = a.ReadU32(c.V1 + 0u);
            a.WriteU16(c.V1 + 50u, (ushort)c.A2);
            c.At = 2149253120u;
            a.WriteU32(c.At + 21852u, c.V0);
            c.V1 = a.ReadU32(c.V0 + 0u);
            a.WriteU16(c.V0 + 50u, (ushort)c.A2);
            c.At = 2149253120u;
            a.WriteU32(c.At + 21856u, c.V1);
            c.A0 = a.ReadU32(c.V1 + 0u);
            a.WriteU16(c.V1 + 50u, (ushort)c.A2);
            c.At = 2149253120u;
            a.WriteU32(c.At + 21860u, c.A0);
            c.A1 = a.ReadU32(c.A0 + 0u);
            c.V0 = 1u;
            a.WriteU16(c.A0 + 50u, (ushort)c.A2);
            c.At = 2149253120u;
            a.WriteU32(c.At + 21864u, c.A1);
            c.V1 = a.ReadU32(c.A1 + 0u);
            c.A0 = 4u;
            // The sixth entry gets byte +7 = 4.
            a.WriteU8(c.A1 + 7u, (byte)c.A0);
            c.A0 = 3u;
            a.WriteU16(c.A1 + 50u, (ushort)c.A2);
            c.A1 = 255u;
            // The seventh entry's fields repeat at a 12-byte stride from +4: 255 in the first byte
            // of each group and zeros in the next two, with halfword pairs at +8/+32 and +20/+44.
            a.WriteU8(c.V1 + 7u, (byte)c.A0);
            c.A0 = 4u;
            a.WriteU8(c.V1 + 40u, (byte)c.A1);
            a.WriteU8(c.V1 + 28u, (byte)c.A1);
            a.WriteU8(c.V1 + 16u, (byte)c.A1);
            a.WriteU8(c.V1 + 4u, (byte)c.A1);
            a.WriteU8(c.V1 + 41u, (byte)0u);
            a.WriteU8(c.V1 + 29u, (byte)0u);
            a.WriteU8(c.V1 + 17u, (byte)0u);
            a.WriteU8(c.V1 + 5u, (byte)0u);
            a.WriteU8(c.V1 + 42u, (byte)0u);
            a.WriteU8(c.V1 + 30u, (byte)0u);
            a.WriteU8(c.V1 + 18u, (byte)0u);
            a.WriteU8(c.V1 + 6u, (byte)0u);
            a.WriteU16(c.V1 + 32u, (ushort)c.A0);
            a.WriteU16(c.V1 + 8u, (ushort)c.A0);
            c.A0 = 248u;
            a.WriteU16(c.V1 + 44u, (ushort)c.A0);
            a.WriteU16(c.V1 + 20u, (ushort)c.A0);
            c.A0 = 509u;
            a.WriteU16(c.V1 + 38u, (ushort)c.A0);
            a.WriteU16(c.V1 + 50u, (ushort)c.A2);
            // The eighth entry is reached through the seventh's next pointer and gets its own
            // field values, including 255 in bytes +4 to +6 and 508 at +38.
            c.V1 = a.ReadU32(c.V1 + 0u);
            c.A0 = 1u;
            a.WriteU8(c.V1 + 7u, (byte)c.A0);
            c.A0 = 3u;
            a.WriteU16(c.V1 + 8u, (ushort)c.A0);
            c.A0 = 47u;
            a.WriteU16(c.V1 + 10u, (ushort)c.A0);
            c.A0 = 74u;
            a.WriteU8(c.V1 + 13u, (byte)c.A0);
            c.A0 = 508u;
            a.WriteU8(c.V1 + 6u, (byte)c.A1);
            a.WriteU8(c.V1 + 5u, (byte)c.A1);
            a.WriteU8(c.V1 + 4u, (byte)c.A1);
            a.WriteU16(c.V1 + 38u, (ushort)c.A0);
            a.WriteU16(c.V1 + 50u, (ushort)c.A2);
        L_801A47B8:;
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Pre-hook gate for BO5_CutsceneUnk3_Impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_CutsceneUnk3(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(ScriptFunctions_bo5.BO5_CutsceneUnk3, c, m))
            {
                return;
            }

            BO5_CutsceneUnk3_Impl(c, m);
        }

        /// <summary>
        /// Builds four halfwords at SP+16 to SP+22 with the values 0, 12*n + 384, 64 and 12, where
        /// n is the sign-extended low halfword of A0. It passes their address as A0 to
        /// SoTN_main.ClearImage, with A1 to A3 set to zero. For example, n = 2 gives 408 at SP+18
        /// and n = -1 gives 372.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_CutsceneUnk3_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            c.SP = c.SP - 32u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 384u;
            a.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.V0 = 64u;
            a.WriteU16(c.SP + 20u, (ushort)c.V0);
            c.V0 = 12u;
            c.A0 = c.SP + 16u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            // RA is saved before it is overwritten for the call, and restored afterwards.
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU16(c.SP + 16u, (ushort)0u);
            a.WriteU16(c.SP + 22u, (ushort)c.V0);
            c.RA = 2149206016u;
            SoTN_main.ClearImage(c, m);
            c.RA = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Pre-hook gate for BO5_CutsceneUnk4_Impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_CutsceneUnk4(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(ScriptFunctions_bo5.BO5_CutsceneUnk4, c, m))
            {
                return;
            }

            BO5_CutsceneUnk4_Impl(c, m);
        }

        /// <summary>
        /// Reads the node index at 2149253120 + 21834 and runs BO5_CutsceneUnk3 on it. It then
        /// configures the entry that BO5_SetCutsceneScript saved at 21844 + 4*index, since S0 + 10
        /// + 4*index is that address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_CutsceneUnk4_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            // S0 points at the index halfword and is kept across the call, so the index is re-read
            // from memory rather than taken from A0.
            c.S0 = 2149253120u;
            c.S0 = c.S0 + 21834u;
            a.WriteU32(c.SP + 20u, c.RA);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 0u);
            c.RA = 2149206064u;
            BO5_CutsceneUnk3(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 0u);
            c.V0 = c.V0 << 2;
            c.V0 = c.S0 + c.V0;
            c.V1 = a.ReadU32(c.V0 + 10u);
            c.V0 = 16u;
            a.WriteU16(c.V1 + 26u, (ushort)c.V0);
            c.V0 = 2149253120u;
            // Copies the halfwords at 21840 and 21826 into +14 and +10, and stores the halfword at
            // 21824 plus 4 into +8.
            c.V0 = a.ReadU16(c.V0 + 21840u);
            a.WriteU16(c.V1 + 14u, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = a.ReadU16(c.V0 + 21826u);
            a.WriteU8(c.V1 + 12u, (byte)0u);
            a.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = a.ReadU16(c.V0 + 21824u);
            c.V0 = c.V0 + 4u;
            a.WriteU16(c.V1 + 8u, (ushort)c.V0);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 0u);
            c.V0 = 192u;
            a.WriteU8(c.V1 + 24u, (byte)c.V0);
            c.V0 = 12u;
            a.WriteU8(c.V1 + 25u, (byte)c.V0);
            c.V0 = 511u;
            a.WriteU16(c.V1 + 38u, (ushort)c.V0);
            a.WriteU16(c.V1 + 50u, (ushort)0u);
            // Byte +13 = 12*index - 128, truncated to 8 bits: index 0 gives 128 and index 1 gives
            // 140.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - 128u;
            a.WriteU8(c.V1 + 13u, (byte)c.V0);
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Pre-hook gate for BO5_DrawCutsceneActorName_Impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_DrawCutsceneActorName(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(ScriptFunctions_bo5.BO5_DrawCutsceneActorName, c, m))
            {
                return;
            }

            BO5_DrawCutsceneActorName_Impl(c, m);
        }

        /// <summary>
        /// The low halfword of A0 selects a string pointer from the table at 2149056512 + 3100, and
        /// A1 is an entity destroyed on failure. The method counts the string's characters and gets
        /// a chain index for that count from the pointer at 2147745792 - 14408, called with A0 = 6.
        /// It then stores that index at 21872 and fills one chained entry per nonzero byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_DrawCutsceneActorName_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A1;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = c.S0 & 65535u;
            c.V0 = c.V0 << 2;
            c.A1 = 0u;
            a.WriteU32(c.SP + 24u, c.RA);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A2 = a.ReadU32(c.At + 3100u);
            c.V0 = 255u;
        // Counting loop: a 255 byte escapes the byte after it, and 255 followed by 0 ends the
        // string. Every other nonzero byte, escaped or not, adds one to A1, while zero bytes add
        // nothing. For example, the bytes 0x35, 0x00, 0x36, 0xFF, 0x00 count 2.
        L_801A4A2C:;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = a.ReadU8(c.A2 + 0u);
            if (c.V1 != c.V0)
            {
                c.A2 = c.A2 + 1u;
            }
            else
            {
                c.A2 = c.A2 + 1u;
                c.V1 = a.ReadU8(c.A2 + 0u);
                if (c.V1 == 0u)
                {
                    c.A2 = c.A2 + 1u;
                    goto L_801A4A78;
                }
                c.A2 = c.A2 + 1u;
            }
            if (c.V1 != 0u)
            {
                c.A1 = c.A1 + 1u;
            }
            goto L_801A4A2C;
        L_801A4A78:;
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = c.A1 & 65535u;
            c.RA = 2149206340u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            // A -1 result means no chain was given, so the entity saved in S1 is destroyed and the
            // method returns.
            if (c.A1 != c.V0)
            {
                c.V0 = c.A1 << 1;
            }
            else
            {
                c.V0 = c.A1 << 1;
                c.A0 = c.S1;
                c.RA = 2149206368u;
                DestroyEntity_bo5(c, m);
                goto L_801A4A48;
            }
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            // A0 = 2148007936 + 28652 + 52*index, the same entry array that BO5_SetCutsceneScript
            // walks.
            c.A0 = c.V0 + c.V1;
            c.V1 = 2149253120u;
            c.V1 = c.V1 + 21872u;
            c.V0 = c.S0 & 65535u;
            c.V0 = c.V0 << 2;
            a.WriteU32(c.V1 + 0u, c.A1);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // The string pointer is loaded again from the table because the counting loop moved A2
            // to the end of the string.
            c.A2 = a.ReadU32(c.At + 3100u);
            if (c.A0 == 0u)
            {
                c.A3 = 56u;
            } else
            {
                c.A3 = 56u;
                c.T4 = 6u;
                c.T3 = 30u;
                c.T2 = 406u;
                c.T1 = 511u;
                c.A1 = 8u;
                // T0 = 21872 - 44 = 21828 from the state base; its halfword plus 6 becomes each
                // entry's +10.
                c.T0 = c.V1 - 44u;
            // Drawing loop: a zero byte moves the running position A3 forward by 4 without using
            // an entry. A nonzero byte fills the current entry and moves A3 by 8. The loop stops
            // when an entry's next pointer is zero, so the chain length, not the string
            // terminator, ends it.
            L_801A4A38:;
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = a.ReadU8(c.A2 + 0u);
                if (c.V1 != 0u) {
                    c.A2 = c.A2 + 1u;
                } else
                {
                    c.A2 = c.A2 + 1u;
                    c.A3 = c.A3 + 4u;
                    goto L_801A4A38;
                }
                // The byte's low nibble times 8 goes to +12 and its high nibble times 8 to +13, so
                // byte 0x35 gives 40 and 24.
                c.V0 = c.V1 & 15u;
                c.V0 = c.V0 << 3;
                a.WriteU8(c.A0 + 12u, (byte)c.V0);
                c.V0 = c.V1 & 240u;
                c.V0 = c.V0 >> 1;
                a.WriteU8(c.A0 + 7u, (byte)c.T4);
                a.WriteU16(c.A0 + 26u, (ushort)c.T3);
                a.WriteU16(c.A0 + 14u, (ushort)c.T2);
                a.WriteU8(c.A0 + 13u, (byte)c.V0);
                a.WriteU8(c.A0 + 25u, (byte)c.A1);
                a.WriteU8(c.A0 + 24u, (byte)c.A1);
                a.WriteU16(c.A0 + 38u, (ushort)c.T1);
                a.WriteU16(c.A0 + 50u, (ushort)c.A1);
                // Entries are placed at A3 values of 56, 64, 72 and so on, plus 4 for each zero
                // byte.
                a.WriteU16(c.A0 + 8u, (ushort)c.A3);
                c.V0 = a.ReadU16(c.T0 + 0u);
                c.A3 = c.A3 + 8u;
                c.V0 = c.V0 + 6u;
                a.WriteU16(c.A0 + 10u, (ushort)c.V0);
                c.A0 = a.ReadU32(c.A0 + 0u);
                if (c.A0 != 0u) {
                    goto L_801A4A38;
                }
            }
        L_801A4A48:;
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Pre-hook gate for func_801A4A4C_Impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A4A4C(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(ScriptFunctions_bo5.func_801A4A4C, c, m))
            {
                return;
            }

            func_801A4A4C_Impl(c, m);
        }

        /// <summary>
        /// Stores A0 + 1048576 at 2149253120 + 21884, clears halfword 21882, and sets halfword
        /// 21880 to 1. BO5_SetCutsceneScript clears that halfword.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A4A4C_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            c.V0 = 1048576u;
            c.A0 = c.A0 + c.V0;
            c.V0 = 1u;
            c.At = 2149253120u;
            a.WriteU32(c.At + 21884u, c.A0);
            c.At = 2149253120u;
            a.WriteU16(c.At + 21882u, (ushort)0u);
            c.At = 2149253120u;
            a.WriteU16(c.At + 21880u, (ushort)c.V0);
        }

        /// <summary>
        /// Runs the pre-hook, then BO5_CutsceneRun_Impl unless the hook returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_CutsceneRun(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(ScriptFunctions_bo5.BO5_CutsceneRun, c, m))
            {
                return;
            }

            BO5_CutsceneRun_Impl(c, m);
        }
    }
}
