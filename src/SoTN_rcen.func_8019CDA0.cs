/*
 * Runs the per-frame logic for game entities whose records are reached through pointer registers
 * in CpuContext and read and written through PSMemory, guarded by bits of a global flag word at
 * 2149056512+1676. func_8019CDA0 either destroys its entity or calls a routine through the
 * dispatcher. func_8019CDF8 is a state machine: halfword +44 selects a case through a jump table,
 * and halfword +46 acts as a sub-step inside each case. Its cases move the entity through
 * func_801A3C38, spawn children through RCEN_AllocEntity and RCEN_CreateEntityFromEntity, and end
 * with DestroyEntity_rcen. func_8019D260 spawns a burst of six copies of a global source entity.
 * Each routine reserves its own stack frame and releases it before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_rcen {

/// <summary>
/// Tests bit value 4 of the global flag word, then the halfword at +44 of the entity in A0. If
/// either is set, that entity is destroyed; otherwise a routine is called through the dispatcher
/// with A0 = base+1428.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8019CDA0(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;

    c.V0 = 2149056512u;
    c.V0 = a.ReadU32(c.V0 + 1676u);
    c.SP = c.SP - 24u;
    c.V0 = c.V0 & 4u;
    if (c.V0 != 0) goto LFlagSet;
    // RA is stored at SP+16 on both paths before any call, so LExit can always reload it.
    a.WriteU32((uint)(c.SP + 16), c.RA);
    c.V0 = a.ReadU16(c.A0 + 44u);
    if (c.V0 != 0) goto LDestroy;
    // A0 is overwritten here, so the entity pointer is gone on this path, which destroys nothing.
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1428u;
    c.RA = 2149174744u;
    Dispatcher.Call(c, m, 2149205396u);
    goto LExit;
    LFlagSet:
    a.WriteU32((uint)(c.SP + 16), c.RA);
    LDestroy:
    c.RA = 2149174760u;
    // On both destroy paths A0 still holds the caller's entity pointer, because nothing above it
    // changes A0.
    DestroyEntity_rcen(c, m);
    LExit:
    c.RA = a.ReadU32((uint)(c.SP + 16));
    c.SP = c.SP + 24;
}

/// <summary>
/// Keeps the entity pointer in S2 for the whole body, in a 40-byte frame that saves RA and S0 to
/// S2.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8019CDF8(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;

    c.V0 = 2149056512u;
    c.V0 = a.ReadU32(c.V0 + 1676u);
    c.SP = c.SP - 40u;
    a.WriteU32((uint)(c.SP + 32), c.S2);
    c.S2 = c.A0;
    a.WriteU32((uint)(c.SP + 36), c.RA);
    a.WriteU32((uint)(c.SP + 28), c.S1);
    c.V0 = c.V0 & 4u;
    // With flag bit 4 set, a state other than 4 is passed to func_801A44C4 with A0 = 4, and +44 is
    // read again at LReadState, so the switch sees whatever value that call leaves.
    if (c.V0 != 0) goto LFlagSet;
    a.WriteU32((uint)(c.SP + 24), c.S0);
    goto LReadState;
    LFlagSet:
    a.WriteU32((uint)(c.SP + 24), c.S0);
    c.V1 = a.ReadU16(c.S2 + 44u);
    c.V0 = 4u;
    if (c.V1 != c.V0) goto LSetState4;
    c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
    goto LSwitch;
    LSetState4:
    c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
    c.A0 = 4u;
    c.RA = 2149174840u;
    func_801A44C4(c, m);
    LReadState:
    c.V1 = a.ReadU16(c.S2 + 44u);
    c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
    LSwitch:
    if (c.V0 != 0) goto LTable;
    c.V0 = c.V1 << 2;
    goto LExit;
    LTable:
    c.V0 = c.V1 << 2;
    // The table is at 2149187584-24500 and is indexed by state*4. The loaded address is matched
    // against five labels; any other address goes through Dispatcher.Call and the method returns
    // at once.
    c.At = 2149187584u;
    c.At = c.At + c.V0;
    c.V0 = a.ReadU32((uint)(c.At - 24500));
    if (c.V0 == 2149174884u) goto L8019CE64;
    if (c.V0 == 2149174924u) goto L8019CE8C;
    if (c.V0 == 2149174968u) goto L8019CEB8;
    if (c.V0 == 2149175200u) goto L8019CFA0;
    if (c.V0 == 2149175444u) goto L8019D094;
    Dispatcher.Call(c, m, c.V0);
    return;
    L8019CE64:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1404u;
    c.RA = 2149174900u;
    Dispatcher.Call(c, m, 2149205396u);
    a.WriteU16((uint)(c.S2 + 60u), (ushort)(0));
    c.RA = 2149174908u;
    Dispatcher.Call(c, m, 2149188716u);
    c.V0 = c.V0 & 31u;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + 16u;
    a.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V0));
    L8019CE8C:
    c.V0 = a.ReadU16(c.S2 + 128u);
    c.V0 = c.V0 - 1u;
    a.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V0));
    // Shifting left by 16 tests only the low halfword of the decremented timer. When that halfword
    // reaches zero, func_801A44C4 is called with 2.
    c.V0 = c.V0 << 16;
    if (c.V0 != 0) goto LExit;
    c.A0 = 2u;
    c.RA = 2149174960u;
    func_801A44C4(c, m);
    goto LExit;
    L8019CEB8:
    c.V1 = a.ReadU16(c.S2 + 46u);
    c.V0 = 1u;
    if (c.V1 != c.V0) goto LStepNotOne;
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    goto LRise;
    LStepNotOne:
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    if (c.V0 == 0) goto LStepTwo;
    if (c.V1 != 0) goto LExit;
    c.RA = 2149175036u;
    SoTN_main.rand(c, m);
    // Launch sets word +12 to -393216 - rand*16, so a larger rand gives a more negative value. It
    // sets +86 to 43, calls func_801A9948 with A0 = 1648, and raises the sub-step to 1, falling
    // into the rise step on the same frame.
    c.A0 = 1648u;
    c.V0 = c.V0 << 4;
    c.V1 = 4294574080u;
    c.V1 = c.V1 - c.V0;
    c.V0 = 43u;
    a.WriteU32((uint)(c.S2 + 12u), c.V1);
    a.WriteU16((uint)(c.S2 + 86u), (ushort)(c.V0));
    c.RA = 2149175068u;
    func_801A9948(c, m);
    c.V0 = a.ReadU16(c.S2 + 46u);
    c.V0 = c.V0 + 1u;
    a.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0));
    LRise:
    c.RA = 2149175092u;
    // After func_801A3C38 runs, a signed +6 below 192 ends the rise: the timer is set to 96 and
    // the sub-step becomes 2.
    func_801A3C38(c, m);
    c.V0 = (uint)(short)a.ReadU16(c.S2 + 6u);
    c.V0 = (uint)((int)c.V0 < 192 ? 1 : 0);
    if (c.V0 != 0) goto LRiseDone;
    c.V1 = 96u;
    goto LExit;
    LRiseDone:
    c.V1 = 96u;
    c.V0 = a.ReadU16(c.S2 + 46u);
    a.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V1));
    c.V0 = c.V0 + 1u;
    a.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0));
    goto LExit;
    LStepTwo:
    c.V0 = 2u;
    if (c.V1 != c.V0) goto LExit;
    c.RA = 2149175140u;
    func_801A3C38(c, m);
    // Each frame subtracts one sixteenth of velocity +12, using an arithmetic shift, for 96
    // frames; for example, -393216 becomes -368640. Both branches store the decayed value. At zero
    // the code also sets +60 to 2 and calls func_801A44C4 with 3.
    c.V0 = a.ReadU32(c.S2 + 12u);
    c.V1 = a.ReadU16(c.S2 + 128u);
    c.A0 = (uint)((int)c.V0 >> 4);
    c.V0 = c.V0 - c.A0;
    c.V1 = c.V1 - 1u;
    a.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V1));
    c.V1 = c.V1 << 16;
    if (c.V1 == 0) goto LSlowDone;
    a.WriteU32((uint)(c.S2 + 12u), c.V0);
    goto LExit;
    LSlowDone:
    a.WriteU32((uint)(c.S2 + 12u), c.V0);
    c.V0 = 2u;
    a.WriteU16((uint)(c.S2 + 60u), (ushort)(c.V0));
    c.A0 = 3u;
    c.RA = 2149175192u;
    func_801A44C4(c, m);
    goto LExit;
    L8019CFA0:
    c.V0 = a.ReadU16(c.S2 + 46u);
    if (c.V0 != 0) goto LTrack;
    c.RA = 2149175224u;
    SoTN_main.rand(c, m);
    c.V0 = c.V0 & 4095u;
    a.WriteU16((uint)(c.S2 + 132u), (ushort)(c.V0));
    c.RA = 2149175236u;
    SoTN_main.rand(c, m);
    c.V0 = c.V0 & 4095u;
    a.WriteU16((uint)(c.S2 + 130u), (ushort)(c.V0));
    c.V0 = a.ReadU16(c.S2 + 46u);
    c.V1 = 43u;
    a.WriteU16((uint)(c.S2 + 86u), (ushort)(c.V1));
    c.V0 = c.V0 + 1u;
    a.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0));
    LTrack:
    c.S0 = a.ReadU32((uint)(c.S2 + 156));
    c.A0 = (uint)(short)a.ReadU16(c.S2 + 132u);
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 6u);
    c.S1 = (uint)(short)a.ReadU16(c.S0 + 2u);
    c.S0 = c.V0 - 4u;
    c.RA = 2149175288u;
    SoTN_main.rcos(c, m);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 4;
    c.V1 = (uint)((int)c.V1 >> 12);
    c.S1 = c.S1 + c.V1;
    c.A0 = (uint)(short)a.ReadU16(c.S2 + 6u);
    c.A1 = (uint)(short)a.ReadU16(c.S2 + 2u);
    // ratan2 receives the y difference in A0 and the x difference in A1, both measured from this
    // entity's +6 and +2. Its sign-extended result goes to func_8019A98C as A2, with the current
    // heading as A1 and 64 as A0, and the return value becomes the new heading.
    c.A0 = c.S0 - c.A0;
    c.A1 = c.S1 - c.A1;
    c.RA = 2149175328u;
    SoTN_main.ratan2(c, m);
    c.A0 = 64u;
    c.V0 = c.V0 << 16;
    c.A1 = (uint)(short)a.ReadU16(c.S2 + 130u);
    c.A2 = (uint)((int)c.V0 >> 16);
    c.RA = 2149175348u;
    func_8019A98C(c, m);
    c.S1 = c.V0;
    c.S0 = c.S1 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 2149175368u;
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    // (v*5)<<15>>12 equals v*40, so +8 gets rcos(heading)*40 and +12 gets rsin(heading)*40. The
    // phase at +132 then advances by 32 each frame.
    c.V1 = c.V0 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 15;
    c.V1 = (uint)((int)c.V1 >> 12);
    a.WriteU32((uint)(c.S2 + 8u), c.V1);
    c.RA = 2149175396u;
    SoTN_main.rsin(c, m);
    c.V1 = c.V0 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 15;
    c.V1 = (uint)((int)c.V1 >> 12);
    a.WriteU32((uint)(c.S2 + 12u), c.V1);
    a.WriteU16((uint)(c.S2 + 130u), (ushort)(c.S1));
    c.RA = 2149175424u;
    func_801A3C38(c, m);
    c.V0 = a.ReadU16(c.S2 + 132u);
    c.V0 = c.V0 + 32u;
    a.WriteU16((uint)(c.S2 + 132u), (ushort)(c.V0));
    goto LExit;
    L8019D094:
    c.V1 = a.ReadU16(c.S2 + 46u);
    c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
    if (c.V0 != 0) goto LStepTable;
    c.V0 = c.V1 << 2;
    goto LCheckFlag;
    LStepTable:
    c.V0 = c.V1 << 2;
    c.At = 2149187584u;
    c.At = c.At + c.V0;
    c.V0 = a.ReadU32((uint)(c.At - 24476));
    if (c.V0 == 2149175488u) goto L8019D0C0;
    if (c.V0 == 2149175520u) goto L8019D0E0;
    if (c.V0 == 2149175616u) goto L8019D140;
    if (c.V0 == 2149175644u) goto L8019D15C;
    if (c.V0 == 2149175732u) goto L8019D1B4;
    if (c.V0 == 2149176176u) goto L8019D370;
    if (c.V0 == 2149176356u) goto L8019D424;
    if (c.V0 == 2149176384u) goto L8019D440;
    if (c.V0 == 2149176540u) goto L8019D4DC;
    if (c.V0 == 2149176836u) goto L8019D604;
    Dispatcher.Call(c, m, c.V0);
    return;
    L8019D0C0:
    c.V1 = a.ReadU16(c.S2 + 46u);
    c.V0 = 43u;
    a.WriteU16((uint)(c.S2 + 60u), (ushort)(0));
    a.WriteU16((uint)(c.S2 + 86u), (ushort)(c.V0));
    a.WriteU32((uint)(c.S2 + 8u), 0);
    a.WriteU32((uint)(c.S2 + 12u), 0);
    c.V1 = c.V1 + 1u;
    a.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V1));
    L8019D0E0:
    c.A1 = (uint)(short)a.ReadU16(c.S2 + 2u);
    c.V1 = 2147942400u;
    c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430u);
    c.A0 = (uint)(short)a.ReadU16(c.S2 + 6u);
    c.V0 = 2147942400u;
    c.V0 = (uint)(short)a.ReadU16(c.V0 + 12434u);
    c.S0 = c.A0 + c.V0;
    c.V0 = (uint)((int)c.S0 < (int)473 ? 1 : 0);
    if (c.V0 != 0) goto LInRange;
    c.S1 = c.A1 + c.V1;
    goto LOutOfRange;
    LInRange:
    c.S1 = c.A1 + c.V1;
    c.V0 = c.S1 - 276u;
    c.V0 = (uint)(c.V0 < 215u ? 1 : 0);
    if (c.V0 == 0) goto LOutsideBand;
    c.V0 = 3u;
    goto LSetStep;
    LOutsideBand:
    c.V0 = 3u;
    LOutOfRange:
    c.V0 = 2u;
    a.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0));
    c.V0 = a.ReadU32(c.S2 + 52u);
    c.V1 = 2147483648u;
    c.V0 = c.V0 | c.V1;
    a.WriteU32((uint)(c.S2 + 52u), c.V0);
    goto LCheckFlag;
    LSetStep:
    a.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0));
    goto LCheckFlag;
    L8019D140:
    c.RA = 2149175624u;
    func_801A3C38(c, m);
    c.V0 = a.ReadU32(c.S2 + 12u);
    c.V0 = c.V0 + 16384u;
    a.WriteU32((uint)(c.S2 + 12u), c.V0);
    goto LCheckFlag;
    L8019D15C:
    c.RA = 2149175652u;
    func_801A3C38(c, m);
    c.V0 = a.ReadU32(c.S2 + 12u);
    c.V0 = c.V0 + 16384u;
    a.WriteU32((uint)(c.S2 + 12u), c.V0);
    // Once y plus the global halfword reaches 473 or more, y becomes 472 minus that halfword, so
    // the sum is exactly 472. The timer is then set to 64 and the sub-step advances.
    c.V0 = (uint)(short)a.ReadU16(c.S2 + 6u);
    c.V1 = 2147942400u;
    c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434u);
    c.S0 = c.V0 + c.V1;
    c.V0 = (uint)((int)c.S0 < (int)473 ? 1 : 0);
    if (c.V0 == 0) goto LLanded;
    c.V0 = 472u;
    goto LCheckFlag;
    LLanded:
    c.V0 = 472u;
    c.V0 = c.V0 - c.V1;
    a.WriteU16((uint)(c.S2 + 6u), (ushort)(c.V0));
    c.V0 = a.ReadU16(c.S2 + 46u);
    c.V1 = 64u;
    a.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V1));
    c.V0 = c.V0 + 1u;
    a.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0));
    goto LCheckFlag;
    L8019D1B4:
    c.V0 = a.ReadU16(c.S2 + 128u);
    c.V0 = c.V0 & 3u;
    if (c.V0 != 0) goto LCountDown;
    c.A0 = 2147942400u;
    c.A0 = c.A0 + 31320u;
    c.A1 = c.A0 + 30080u;
    c.RA = 2149175768u;
    RCEN_AllocEntity(c, m);
    c.S0 = c.V0;
    c.A0 = 32u;
    if (c.S0 == 0) goto LCountDown;
    c.A0 = 32u;
    c.A1 = c.S2;
    c.A2 = c.S0;
    c.RA = 2149175792u;
    // The child is copied from this entity with A0 = 32; its +48 is set to 1 and its +36 to this
    // entity's +36 plus 1.
    RCEN_CreateEntityFromEntity(c, m);
    c.V0 = 1u;
    a.WriteU16((uint)(c.S0 + 48u), (ushort)(c.V0));
    c.V0 = a.ReadU16(c.S2 + 36u);
    c.V0 = c.V0 + 1u;
    a.WriteU16((uint)(c.S0 + 36u), (ushort)(c.V0));
    LCountDown:
    c.V0 = a.ReadU16(c.S2 + 128u);
    c.V0 = c.V0 - 1u;
    a.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    if (c.V0 == 0) goto LDestroySelf;
    LCheckFlag:
    c.V0 = 2149056512u;
    c.V0 = a.ReadU32(c.V0 + 1676u);
    c.V0 = c.V0 & 8u;
    if (c.V0 == 0) goto LExit;
    LDestroySelf:
    c.A0 = c.S2;
    c.RA = 2149175876u;
    DestroyEntity_rcen(c, m);
    LExit:
    c.RA = a.ReadU32((uint)(c.SP + 36));
    c.S2 = a.ReadU32((uint)(c.SP + 32));
    c.S1 = a.ReadU32((uint)(c.SP + 28));
    c.S0 = a.ReadU32((uint)(c.SP + 24));
    c.SP = c.SP + 40;
    return;
    L8019D370:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1296u;
    c.RA = 2149176192u;
    Dispatcher.Call(c, m, 2149205396u);
    c.A0 = a.ReadU16(c.S1 + 48u);
    c.V0 = 2149056512u;
    c.V0 = c.V0 + 2332u;
    c.A0 = c.A0 & 15u;
    c.V1 = c.A0 << 1;
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 << 2;
    c.V1 = c.V1 + c.V0;
    c.V0 = a.ReadU16(c.V1 + 4u);
    c.V0 = c.V0 + 736u;
    a.WriteU16((uint)(c.S1 + 22u), (ushort)(c.V0));
    c.V0 = a.ReadU8(c.V1 + 6u);
    a.WriteU8((uint)(c.S1 + 24u), (byte)c.V0);
    c.V0 = a.ReadU16(c.V1 + 0u);
    a.WriteU16((uint)(c.S1 + 84u), (ushort)(c.V0));
    c.V0 = a.ReadU16(c.V1 + 2u);
    a.WriteU16((uint)(c.S1 + 90u), (ushort)(c.V0));
    c.V0 = a.ReadU32(c.V1 + 8u);
    c.V1 = a.ReadU16(c.S1 + 48u);
    c.A0 = c.A0 + 1u;
    // Sets +44 to n+1, so record 0 yields state 1. Record word +8 goes to +128, which later
    // becomes A0 for RCEN_AnimateEntity.
    a.WriteU16((uint)(c.S1 + 44u), (ushort)(c.A0));
    a.WriteU32((uint)(c.S1 + 128u), c.V0);
    // A nonzero high byte of +48 replaces +36; a zero high byte leaves +36 as it was.
    c.V0 = c.V1 & 65280u;
    if (c.V0 != 0) goto LSetParam;
    c.V0 = c.V0 >> 8;
    goto LPalette;
    LSetParam:
    c.V0 = c.V0 >> 8;
    a.WriteU16((uint)(c.S1 + 36u), (ushort)(c.V0));
    LPalette:
    c.V0 = a.ReadU16(c.S1 + 48u);
    c.V0 = c.V0 & 240u;
    // Any of bits 4 to 7 in +48 overrides +22 with 33183, +24 with 16 and +20 with 1. This first
    // frame returns without animating.
    if (c.V0 != 0) goto LFlash;
    c.V0 = 33183u;
    goto LChildExit;
    LFlash:
    c.V0 = 33183u;
    a.WriteU16((uint)(c.S1 + 22u), (ushort)(c.V0));
    c.V0 = 16u;
    a.WriteU8((uint)(c.S1 + 24u), (byte)c.V0);
    c.V0 = 1u;
    a.WriteU16((uint)(c.S1 + 20u), (ushort)(c.V0));
    goto LChildExit;
    L8019D424:
    c.RA = 2149176364u;
    // After the move, +12 is forced to -65536 and the entity is animated with A0 = word +128 and
    // A1 = the entity.
    func_801A3C38(c, m);
    c.A1 = c.S1;
    c.A0 = a.ReadU32(c.S1 + 128u);
    c.V0 = 4294901760u;
    a.WriteU32((uint)(c.S1 + 12u), c.V0);
    goto LAnimate;
    L8019D440:
    c.V0 = a.ReadU16(c.S1 + 46u);
    // On the first frame, angle +30 is r-128, +25 is 4, and +20 = r&1 negates the angle. Shifting
    // by 16 in each direction sign-extends it for rsin and rcos, giving a velocity of rsin*16 and
    // -rcos*16.
    if (c.V0 != 0) goto LMoveUp;
    c.RA = 2149176408u;
    Dispatcher.Call(c, m, 2149188716u);
    c.V0 = c.V0 - 128u;
    a.WriteU16((uint)(c.S1 + 30u), (ushort)(c.V0));
    c.V0 = 4u;
    a.WriteU8((uint)(c.S1 + 25u), (byte)c.V0);
    c.RA = 2149176428u;
    Dispatcher.Call(c, m, 2149188716u);
    c.V0 = c.V0 & 1u;
    a.WriteU16((uint)(c.S1 + 20u), (ushort)(c.V0));
    c.V0 = a.ReadU16(c.S1 + 20u);
    c.S0 = a.ReadU16(c.S1 + 30u);
    if (c.V0 == 0) goto LAngle;
    c.S0 = 0u - c.S0;
    LAngle:
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 2149176472u;
    SoTN_main.rsin(c, m);
    c.A0 = c.S0;
    c.V0 = c.V0 << 4;
    a.WriteU32((uint)(c.S1 + 8u), c.V0);
    c.RA = 2149176488u;
    SoTN_main.rcos(c, m);
    c.V0 = c.V0 << 4;
    c.V1 = a.ReadU16(c.S1 + 46u);
    c.V0 = 0u - c.V0;
    a.WriteU32((uint)(c.S1 + 12u), c.V0);
    c.V1 = c.V1 + 1u;
    a.WriteU16((uint)(c.S1 + 46u), (ushort)(c.V1));
    LMoveUp:
    c.RA = 2149176520u;
    // The computed +12 is in place only for the first func_801A3C38 call; afterward +12 is -65536.
    func_801A3C38(c, m);
    c.A1 = c.S1;
    c.A0 = a.ReadU32(c.S1 + 128u);
    c.V0 = 4294901760u;
    a.WriteU32((uint)(c.S1 + 12u), c.V0);
    goto LAnimate;
    L8019D4DC:
    c.V0 = a.ReadU16(c.S1 + 46u);
    // Sets +25 to 12 and +108 to 128 and chooses a random flip at +20. The angle r&4095 is stored
    // unflipped at +30, but the velocity, rsin*40 and -rcos*40, uses the flipped angle.
    // Acceleration +140 = (r<<4)+4096.
    if (c.V0 == 0) goto LSpinInit;
    c.V0 = 12u;
    goto LSpinMove;
    LSpinInit:
    c.V0 = 12u;
    a.WriteU8((uint)(c.S1 + 25u), (byte)c.V0);
    c.V0 = 128u;
    a.WriteU8((uint)(c.S1 + 108u), (byte)c.V0);
    c.RA = 2149176572u;
    Dispatcher.Call(c, m, 2149188716u);
    c.V0 = c.V0 & 1u;
    a.WriteU16((uint)(c.S1 + 20u), (ushort)(c.V0));
    c.RA = 2149176584u;
    SoTN_main.rand(c, m);
    c.V1 = c.V0 & 4095u;
    c.V0 = a.ReadU16(c.S1 + 20u);
    c.S0 = c.V1;
    if (c.V0 != 0) goto LSpinFlip;
    a.WriteU16((uint)(c.S1 + 30u), (ushort)(c.V1));
    goto LSpinAngle;
    LSpinFlip:
    a.WriteU16((uint)(c.S1 + 30u), (ushort)(c.V1));
    c.S0 = 0u - c.V1;
    LSpinAngle:
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 2149176624u;
    SoTN_main.rsin(c, m);
    c.A0 = c.S0;
    c.V1 = c.V0 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 3;
    a.WriteU32((uint)(c.S1 + 8u), c.V1);
    c.RA = 2149176648u;
    SoTN_main.rcos(c, m);
    c.V1 = c.V0 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 3;
    c.V1 = 0u - c.V1;
    a.WriteU32((uint)(c.S1 + 12u), c.V1);
    c.RA = 2149176672u;
    Dispatcher.Call(c, m, 2149188716u);
    c.V0 = c.V0 << 4;
    c.V1 = a.ReadU16(c.S1 + 46u);
    c.V0 = c.V0 + 4096u;
    a.WriteU32((uint)(c.S1 + 140u), c.V0);
    c.V1 = c.V1 + 1u;
    a.WriteU16((uint)(c.S1 + 46u), (ushort)(c.V1));
    LSpinMove:
    c.RA = 2149176704u;
    // Adding 255 to byte +108 lowers it by 1 through byte wraparound. Each frame +8 gains
    // rsin*accel>>12 and +12 gains -accel*rcos>>12, using the low 32 bits of the 64-bit product;
    // rsin at 4096 with accel 4096 adds 4096.
    func_801A3C38(c, m);
    c.S0 = a.ReadU16(c.S1 + 30u);
    c.V0 = a.ReadU8(c.S1 + 108u);
    c.V1 = a.ReadU16(c.S1 + 20u);
    c.V0 = c.V0 + 255u;
    if (c.V1 != 0) goto LSpinMoveFlip;
    a.WriteU8((uint)(c.S1 + 108u), (byte)c.V0);
    goto LSpinAccel;
    LSpinMoveFlip:
    a.WriteU8((uint)(c.S1 + 108u), (byte)c.V0);
    c.S0 = 0u - c.S0;
    LSpinAccel:
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 2149176748u;
    SoTN_main.rsin(c, m);
    c.V1 = a.ReadU32(c.S1 + 140u);
    long i = (long)(int)c.V0 * (long)(int)(c.V1);
    c.LO = (uint)i;
    c.HI = (uint)(i >> 32);
    c.A0 = c.S0;
    c.V1 = a.ReadU32(c.S1 + 8u);
    c.V0 = c.LO;
    c.V0 = (uint)((int)c.V0 >> 12);
    c.V0 = c.V0 + c.V1;
    a.WriteU32((uint)(c.S1 + 8u), c.V0);
    c.RA = 2149176788u;
    SoTN_main.rcos(c, m);
    c.V1 = a.ReadU32(c.S1 + 140u);
    c.V1 = 0u - c.V1;
    long j = (long)(int)c.V1 * (long)(int)(c.V0);
    c.LO = (uint)j;
    c.HI = (uint)(j >> 32);
    c.A1 = c.S1;
    c.A0 = a.ReadU32(c.S1 + 128u);
    c.V1 = a.ReadU32(c.S1 + 12u);
    c.V0 = c.LO;
    c.V0 = (uint)((int)c.V0 >> 12);
    c.V0 = c.V0 + c.V1;
    a.WriteU32((uint)(c.S1 + 12u), c.V0);
    goto LAnimate;
    L8019D604:
    c.V0 = a.ReadU16(c.S1 + 46u);
    if (c.V0 == 0) goto LFallInit;
    c.V0 = 8u;
    goto LFallMove;
    LFallInit:
    c.V0 = 8u;
    // Sets +25 to 8 and +108 to 128, x velocity to r*512 - 65536, and y velocity to
    // 0xFFFD0000|0x8000, which is -163840. Per-frame change +144 = -(r*16) - 4096.
    a.WriteU8((uint)(c.S1 + 25u), (byte)c.V0);
    c.V0 = 128u;
    a.WriteU8((uint)(c.S1 + 108u), (byte)c.V0);
    c.RA = 2149176868u;
    Dispatcher.Call(c, m, 2149188716u);
    c.V0 = c.V0 & 1u;
    a.WriteU16((uint)(c.S1 + 20u), (ushort)(c.V0));
    c.RA = 2149176880u;
    Dispatcher.Call(c, m, 2149188716u);
    c.A0 = 4294770688u;
    c.A0 = c.A0 | 32768u;
    c.V0 = c.V0 << 9;
    c.V1 = 4294901760u;
    c.V0 = c.V0 + c.V1;
    a.WriteU32((uint)(c.S1 + 8u), c.V0);
    a.WriteU32((uint)(c.S1 + 12u), c.A0);
    c.RA = 2149176912u;
    Dispatcher.Call(c, m, 2149188716u);
    c.V0 = c.V0 << 4;
    c.V0 = 0u - c.V0;
    c.V1 = a.ReadU16(c.S1 + 46u);
    c.V0 = c.V0 - 4096u;
    a.WriteU32((uint)(c.S1 + 144u), c.V0);
    c.V1 = c.V1 + 1u;
    a.WriteU16((uint)(c.S1 + 46u), (ushort)(c.V1));
    LFallMove:
    c.RA = 2149176948u;
    // Each frame after the move adds +144 to +12 and lowers byte +108 by 1.
    func_801A3C38(c, m);
    c.A1 = c.S1;
    c.A0 = a.ReadU32(c.S1 + 128u);
    c.V0 = a.ReadU32(c.S1 + 12u);
    c.A2 = a.ReadU32(c.S1 + 144u);
    c.V1 = a.ReadU8(c.S1 + 108u);
    c.V0 = c.V0 + c.A2;
    c.V1 = c.V1 + 255u;
    a.WriteU32((uint)(c.S1 + 12u), c.V0);
    a.WriteU8((uint)(c.S1 + 108u), (byte)c.V1);
    LAnimate:
    c.RA = 2149176992u;
    RCEN_AnimateEntity(c, m);
    if (c.V0 != 0) goto LChildExit;
    c.A0 = c.S1;
    c.RA = 2149177008u;
    DestroyEntity_rcen(c, m);
    LChildExit:
    c.RA = a.ReadU32((uint)(c.SP + 24));
    c.S1 = a.ReadU32((uint)(c.SP + 20));
    c.S0 = a.ReadU32((uint)(c.SP + 16));
    c.SP = c.SP + 32;
}

/// <summary>
/// Tries to spawn six entities cloned from the one whose pointer is at 2147942400-15432, and saves
/// RA and S0 to S4.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8019D260(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;

    c.SP = c.SP - 40u;
    a.WriteU32((uint)(c.SP + 36), c.RA);
    a.WriteU32((uint)(c.SP + 32), c.S4);
    a.WriteU32((uint)(c.SP + 28), c.S3);
    a.WriteU32((uint)(c.SP + 24), c.S2);
    a.WriteU32((uint)(c.SP + 20), c.S1);
    a.WriteU32((uint)(c.SP + 16), c.S0);
    c.RA = 2149175936u;
    Dispatcher.Call(c, m, 2149188716u);
    // S4 = r&3 and S3 = (r&15)*256 - 2048, which ranges from -2048 to 1792; for example, 3 gives
    // -1280. Every child gets these same two values.
    c.S4 = c.V0 & 3u;
    c.RA = 2149175944u;
    Dispatcher.Call(c, m, 2149188716u);
    c.V0 = c.V0 & 15u;
    c.V0 = c.V0 << 8;
    c.S3 = c.V0 - 2048u;
    c.S1 = 0u;
    // Allocation searches from S2 to S2+6016, and A0 is reloaded with S2 before each pass.
    c.S2 = 2148007936u;
    c.S2 = c.S2 - 10152u;
    c.A0 = c.S2;
    L8019D294:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.A1 = c.S2 + 6016;
    c.RA = 2149175980u;
    RCEN_AllocEntity(c, m);
    c.S0 = c.V0;
    c.A0 = 32u;
    if (c.S0 == 0) goto L8019D3DC;
    c.A0 = 32u;
    c.A1 = 2147942400u;
    // The source pointer is read again after creation so that each child's +36 is the source's +36
    // plus 1.
    c.A1 = a.ReadU32(c.A1 - 15432);
    c.A2 = c.S0;
    c.RA = 2149176008u;
    RCEN_CreateEntityFromEntity(c, m);
    c.V0 = 6u;
    c.V0 = c.V0 - c.S1;
    // Byte +137 = 6-i runs from 6 down to 1. The code also sets +136 to S4, +48 to 2 and +132 to
    // S3.
    a.WriteU8((uint)(c.S0 + 137u), (byte)c.V0);
    a.WriteU8((uint)(c.S0 + 136u), (byte)c.S4);
    c.V1 = 2147942400u;
    c.V1 = a.ReadU32(c.V1 - 15432);
    c.V0 = 2u;
    a.WriteU16((uint)(c.S0 + 48u), (ushort)(c.V0));
    a.WriteU16((uint)(c.S0 + 132u), (ushort)(c.S3));
    c.V0 = a.ReadU16(c.V1 + 36u);
    c.V0 = c.V0 + 1u;
    a.WriteU16((uint)(c.S0 + 36u), (ushort)(c.V0));
    L8019D3DC:
    c.S1 = c.S1 + 1u;
    c.V0 = (uint)((int)c.S1 < (int)6 ? 1 : 0);
    c.A0 = c.S2;
    if (c.V0 != 0) goto L8019D294;
    c.A0 = c.S2;
    c.RA = a.ReadU32((uint)(c.SP + 36));
    c.S4 = a.ReadU32((uint)(c.SP + 32));
    c.S3 = a.ReadU32((uint)(c.SP + 28));
    c.S2 = a.ReadU32((uint)(c.SP + 24));
    c.S1 = a.ReadU32((uint)(c.SP + 20));
    c.S0 = a.ReadU32((uint)(c.SP + 16));
    c.SP = c.SP + 40;
    return;
}

}
}
