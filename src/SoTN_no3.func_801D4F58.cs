using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no3 {
	// *Offset = 0x801D4F58
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801D4F58(CpuContext _c, IMemory _m) {
		// Pops an 80-byte frame this method never pushes: SP must point at a frame whose slots 64,
		// 68 and 72 hold S0, S1 and RA. The other func_ methods here pop the same frame.
		PSMemory _ms = (PSMemory)_m;
		// WriteU16 truncates, so 0xFFFF at +46 wraps to 0.
		_c.V0 = _ms.ReadU16(_c.S0 + 46U);
		_c.V0 = _c.V0 + 1U;
		_ms.WriteU16(_c.S0 + 46U, (ushort)_c.V0);
		_c.RA = _ms.ReadU32(_c.SP + 72U);
		_c.S1 = _ms.ReadU32(_c.SP + 68U);
		_c.S0 = _ms.ReadU32(_c.SP + 64U);
		_c.SP = _c.SP + 80U;
	}

	// *Offset = 0x801D4F64
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801D4F64(CpuContext _c, IMemory _m) {
		PSMemory _ms = (PSMemory)_m;
		_c.A0 = 0x80180000;
		_c.A0 = _c.A0 + 0x3AAC;
		_c.A1 = _c.S0;
		_c.RA = 0x801D4F74;
		Dispatcher.Call(_c, _m, 0x801C4D94);
		_c.V0 = _ms.ReadU8(_c.S0 + 160U);
		if (_c.V0 != 0) {
			_c.V1 = 0xC0000000;
			_c.V0 = _ms.ReadU32(_c.S0 + 52U);
			_c.V0 = _c.V0 | _c.V1;
			_ms.WriteU32(_c.S0 + 52U, _c.V0);
			_c.RA = 0x801D4FCC;
			MoveEntity_no3(_c, _m);
			_c.V0 = _ms.ReadU32(_c.S0 + 12U);
			// The 0x4000 is added after the move, so it applies from the next move.
			_c.V0 = _c.V0 + 0x4000;
			_ms.WriteU32(_c.S0 + 12U, _c.V0);
		} else {
			_c.V1 = 0xC0000000;
			_c.A0 = 0x80180000;
			_c.A0 = _c.A0 + 0x3A4C;
			_c.RA = 0x801D4F94;
			Dispatcher.Call(_c, _m, 0x801C5074);
			_c.V0 = _c.V0 & 1;
			// Only bit 0 of the result matters. When it is set, +80 and +82 are cleared and +46
			// advances.
			if (_c.V0 != 0) {
				_c.V0 = _ms.ReadU16(_c.S0 + 46U);
				_ms.WriteU16(_c.S0 + 82U, 0);
				_ms.WriteU16(_c.S0 + 80U, 0);
				_c.V0 = _c.V0 + 1U;
				_ms.WriteU16(_c.S0 + 46U, (ushort)_c.V0);
			}
		}
		_c.V0 = _ms.ReadU8(_c.S0 + 132U);
		_c.V1 = _ms.ReadU32(_c.S0 + 12U);
		_c.V0 = _c.V0 + 1U;
		// The test on +12 is signed. Zero or positive values write the fixed 0x2B2 to +22, and
		// only a strictly positive value also calls CheckMermanEnteringWater with 0x15.
		if (unchecked((int)(_c.V1)) >= 0) {
			_ms.WriteU8(_c.S0 + 132U, (byte)_c.V0);
			_c.V1 = _ms.ReadU32(_c.S0 + 12U);
			_c.V0 = 0x2B2;
			if (unchecked((int)(_c.V1)) <= 0) {
				_ms.WriteU16(_c.S0 + 22U, (ushort)_c.V0);
			} else {
				_ms.WriteU16(_c.S0 + 22U, (ushort)_c.V0);
				_c.A0 = 0x15;
				_c.RA = 0x801D50B0;
				CheckMermanEnteringWater_no3(_c, _m);
			}
		} else {
			_ms.WriteU8(_c.S0 + 132U, (byte)_c.V0);
			_c.V0 = _ms.ReadU16(_c.S0 + 140U);
			_c.V0 = _c.V0 < 0x2B3U ? 1U : 0U;
			// While +140 is 0x2B3 or more, it drops by one on every fourth call, when the low two
			// bits of the byte counter at +132 are zero. From 0x2B6 it reaches 0x2B2 after four
			// such calls, then stays there.
			if (_c.V0 == 0) {
				_c.V0 = _ms.ReadU8(_c.S0 + 132U);
				_c.V0 = _c.V0 & 3;
				if (_c.V0 == 0) {
					_c.V0 = _ms.ReadU16(_c.S0 + 140U);
					_c.V0 = _c.V0 - 1U;
					_ms.WriteU16(_c.S0 + 140U, (ushort)_c.V0);
				}
			}
			_c.A0 = 0x80080000;
			_c.A0 = _c.A0 - 0x21C8;
			_c.V0 = _ms.ReadU16(_c.S0 + 140U);
			_c.A1 = _c.A0 + 0x11A0;
			_ms.WriteU16(_c.S0 + 22U, (ushort)_c.V0);
			_c.RA = 0x801D5040;
			Dispatcher.Call(_c, _m, 0x801C54D4);
			_c.S1 = _c.V0;
			if (_c.S1 == 0) {
				_c.A0 = 0x43;
			} else {
				_c.A0 = 0x43;
				_c.A1 = _c.S0;
				_c.A2 = _c.S1;
				_c.RA = 0x801D5058;
				CreateEntityFromEntity_no3(_c, _m);
				_c.RA = 0x801D5060;
				Random_no3(_c, _m);
				_c.V0 = _c.V0 & 3;
				_c.V1 = _ms.ReadU16(_c.S1 + 2U);
				_c.V0 = _c.V0 << 2;
				// Adds random 0..3 times four, minus six, to the child's +2, so the offset is one
				// of -6, -2, +2 or +6.
				_c.V1 = _c.V1 - 6U;
				_c.V1 = _c.V1 + _c.V0;
				_ms.WriteU16(_c.S1 + 2U, (ushort)_c.V1);
				_c.V0 = _ms.ReadU16(_c.S0 + 80U);
				_c.V0 = _c.V0 << 2;
				_c.At = 0x80180000;
				_c.At = _c.At + _c.V0;
				_c.V0 = _ms.ReadU32(_c.At + 0x3B08);
				_ms.WriteU32(_c.S1 + 8U, _c.V0);
			}
		}
		_c.RA = _ms.ReadU32(_c.SP + 72U);
		_c.S1 = _ms.ReadU32(_c.SP + 68U);
		_c.S0 = _ms.ReadU32(_c.SP + 64U);
		_c.SP = _c.SP + 80U;
	}

	// *Offset = 0x801D50B8
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801D50B8(CpuContext _c, IMemory _m) {
		PSMemory _ms = (PSMemory)_m;
		_c.A0 = 0x80180000;
		_c.A0 = _c.A0 + 0x3ACC;
		_c.A1 = _c.S0;
		_c.RA = 0x801D50C8;
		Dispatcher.Call(_c, _m, 0x801C4D94);
		if (_c.V0 == 0) {
			_c.A0 = 5;
			_c.RA = 0x801D557C;
			SetStep_no3(_c, _m);
		}
		_c.RA = _ms.ReadU32(_c.SP + 72U);
		_c.S1 = _ms.ReadU32(_c.SP + 68U);
		_c.S0 = _ms.ReadU32(_c.SP + 64U);
		_c.SP = _c.SP + 80U;
	}

	// *Offset = 0x801D53AC
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801D53AC(CpuContext _c, IMemory _m) {
		PSMemory _ms = (PSMemory)_m;
		_c.V0 = _c.V0 + 1U;
		_ms.WriteU16(_c.S0 + 46U, (ushort)_c.V0);
		_c.RA = _ms.ReadU32(_c.SP + 72U);
		_c.S1 = _ms.ReadU32(_c.SP + 68U);
		_c.S0 = _ms.ReadU32(_c.SP + 64U);
		_c.SP = _c.SP + 80U;
	}

	// *Offset = 0x801D56B8
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801D56B8(CpuContext _c, IMemory _m) {
		// DestroyEntity must run before S0 is reloaded from the frame, since it takes the current
		// S0.
		PSMemory _ms = (PSMemory)_m;
		_c.A0 = _c.S0;
		_c.RA = 0x801D56C0;
		DestroyEntity_no3(_c, _m);
		_c.RA = _ms.ReadU32(_c.SP + 72U);
		_c.S1 = _ms.ReadU32(_c.SP + 68U);
		_c.S0 = _ms.ReadU32(_c.SP + 64U);
		_c.SP = _c.SP + 80U;
	}

	// *Offset = 0x801D56C0
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801D56C0(CpuContext _c, IMemory _m) {
		PSMemory _ms = (PSMemory)_m;
		_c.RA = _ms.ReadU32(_c.SP + 72U);
		_c.S1 = _ms.ReadU32(_c.SP + 68U);
		_c.S0 = _ms.ReadU32(_c.SP + 64U);
		_c.SP = _c.SP + 80U;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityMermanFireball_no3(CpuContext _c, IMemory _m) {
		PSMemory _ms = (PSMemory)_m;
		_c.SP = _c.SP - 40U;
		_ms.WriteU32(_c.SP + 28U, _c.S1);
		_c.S1 = _c.A0;
		_ms.WriteU32(_c.SP + 36U, _c.RA);
		_ms.WriteU32(_c.SP + 32U, _c.S2);
		_ms.WriteU32(_c.SP + 24U, _c.S0);
		_c.V0 = _ms.ReadU16(_c.S1 + 44U);
		if (_c.V0 == 0) {
			_c.A0 = 0x80180000;
			_c.A0 = _c.A0 + 0xB6C;
			_c.RA = 0x801D5710;
			InitializeEntity_no3(_c, _m);
			_c.V1 = _ms.ReadU16(_c.S1 + 20U);
			_c.V0 = 6;
			_ms.WriteU8(_c.S1 + 70U, (byte)_c.V0);
			_c.V0 = 3;
			_ms.WriteU16(_c.S1 + 86U, 0);
			_ms.WriteU8(_c.S1 + 71U, (byte)_c.V0);
			if (_c.V1 == 0) {
				// +20 zero gives 0xFFFE8000 at +8, otherwise 0x18000. These are exact negatives,
				// so +20 only flips the sign.
				_c.V0 = 0xFFFE0000;
			} else {
				_c.V0 = 0xFFFE0000;
				_c.V0 = 0x10000;
			}
			_c.V0 = _c.V0 | 0x8000;
			_ms.WriteU32(_c.S1 + 8U, _c.V0);
			_c.A0 = 0x80080000;
			_c.A0 = _c.A0 - 0x27A8;
			_c.A1 = _c.A0 + 0x1780;
			// S2 keeps 3 across the spawn calls, where temporaries would not survive. The same 3
			// is written to the fireball's and the child's byte at +25 (0x19).
			_c.S2 = 3;
			_c.V0 = 0x80;
			_ms.WriteU8(_c.S1 + 25U, (byte)_c.S2);
			_ms.WriteU16(_c.S1 + 26U, (ushort)_c.V0);
			_ms.WriteU16(_c.S1 + 28U, (ushort)_c.V0);
			_c.RA = 0x801D5760;
			Dispatcher.Call(_c, _m, 0x801C54D4);
			_c.S0 = _c.V0;
			if (_c.S0 == 0) {
				_c.A0 = 0x15;
			} else {
				_c.A0 = 0x15;
				_c.A1 = _c.S1;
				_c.A2 = _c.S0;
				_c.RA = 0x801D5778;
				CreateEntityFromEntity_no3(_c, _m);
				_c.V0 = 4;
				_ms.WriteU8(_c.S0 + 0x94, (byte)_c.V0);
				_ms.WriteU8(_c.S0 + 0x19, (byte)_c.S2);
				_c.V0 = _ms.ReadU16(_c.S1 + 0x24U);
				_c.V1 = 0xC0;
				_ms.WriteU16(_c.S0 + 0x1A, (ushort)_c.V1);
				_ms.WriteU16(_c.S0 + 0x1C, (ushort)_c.V1);
				_c.V0 = _c.V0 + 0x8;
				_ms.WriteU16(_c.S0 + 0x24, (ushort)_c.V0);
			}
		} else {
			_c.A0 = 0x80180000;
			_c.A0 = _c.A0 + 0x3AF0;
			_c.A1 = _c.S1;
			_c.RA = 0x801D57B0;
			Dispatcher.Call(_c, _m, 0x801C4D94);
			_c.RA = 0x801D57B8;
			MoveEntity_no3(_c, _m);
			_c.V0 = (uint)(short)_ms.ReadU16(_c.S1 + 26U);
			_c.V1 = _c.V0;
			// +26 is read sign-extended. While it is below 0x100, +26 and +28 both grow by 8, so
			// starting from 0x80 they stop at 0x100 after 16 calls.
			_c.V0 = unchecked((int)(_c.V0)) < 0x100 ? 1U : 0U;
			if (_c.V0 == 0) {
				_c.V0 = _c.V1 + 8;
			} else {
				_c.V0 = _c.V1 + 8;
				_ms.WriteU16(_c.S1 + 26U, (ushort)_c.V0);
				_ms.WriteU16(_c.S1 + 28U, (ushort)_c.V0);
			}
			_c.V0 = _ms.ReadU32(_c.S1 + 0x34U);
			_c.V0 = _c.V0 & 0x100;
			// Bit 0x100 of the word at +0x34 ends the fireball. A kind-2 child is spawned with
			// +0x30 cleared when one is obtained, and the fireball is destroyed either way.
			if (_c.V0 != 0) {
				_c.A0 = 0x80080000;
				_c.A0 = _c.A0 - 0x27A8;
				_c.A1 = _c.A0 + 0x1780;
				_c.RA = 0x801D57FC;
				Dispatcher.Call(_c, _m, 0x801C54D4);
				_c.S0 = _c.V0;
				if (_c.S0 == 0) {
					_c.A0 = 0x2;
				} else {
					_c.A0 = 0x2;
					_c.A1 = _c.S1;
					_c.A2 = _c.S0;
					_c.RA = 0x801D5814;
					CreateEntityFromEntity_no3(_c, _m);
					_ms.WriteU16(_c.S0 + 0x30U, (ushort)0);
				}
				_c.A0 = _c.S1;
				_c.RA = 0x801D5820;
				DestroyEntity_no3(_c, _m);
			}
		}
		_c.RA = _ms.ReadU32(_c.SP + 36U);
		_c.S2 = _ms.ReadU32(_c.SP + 32U);
		_c.S1 = _ms.ReadU32(_c.SP + 28U);
		_c.S0 = _ms.ReadU32(_c.SP + 24U);
		_c.SP = _c.SP + 40U;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityMermanJumpAir_no3(CpuContext _c, IMemory _m) {
		PSMemory _ms = (PSMemory)_m;
		_c.SP = _c.SP - 24U;
		_ms.WriteU32(_c.SP + 16U, _c.S0);
		_c.S0 = _c.A0;
		_ms.WriteU32(_c.SP + 20U, _c.RA);
		_c.V0 = _ms.ReadU16(_c.S0 + 44U);
		if (_c.V0 == 0) {
			_c.A0 = 0x80180000;
			_c.A0 = _c.A0 + 0xB60;
			_c.RA = 0x801D586C;
			InitializeEntity_no3(_c, _m);
			_c.V0 = _ms.ReadU16(_c.S0 + 36U);
			_c.V1 = _ms.ReadU32(_c.S0 + 52U);
			_ms.WriteU16(_c.S0 + 86U, 0);
			_ms.WriteU16(_c.S0 + 60U, 0);
			_c.V0 = _c.V0 + 4;
			_c.V1 = _c.V1 | 0x2000;
			_ms.WriteU16(_c.S0 + 36U, (ushort)_c.V0);
			_ms.WriteU32(_c.S0 + 52U, _c.V1);
		}
		_c.RA = 0x801D5894;
		MoveEntity_no3(_c, _m);
		_c.A0 = 0x80180000;
		_c.A0 = _c.A0 + 0x3B04;
		_c.V0 = _ms.ReadU32(_c.S0 + 12U);
		_c.A1 = _c.S0;
		// +12 gains 0x2800 after the move, so the change takes effect on the next call.
		_c.V0 = _c.V0 + 0x2800;
		_ms.WriteU32(_c.S0 + 12U, _c.V0);
		_c.RA = 0x801D58B0;
		Dispatcher.Call(_c, _m, 0x801C4D94);
		// A zero result destroys the entity, so it must not be touched afterwards.
		if (_c.V0 == 0) {
			_c.A0 = _c.S0;
			_c.RA = 0x801D58C0;
			DestroyEntity_no3(_c, _m);
		}
		_c.RA = _ms.ReadU32(_c.SP + 20U);
		_c.S0 = _ms.ReadU32(_c.SP + 16U);
		_c.SP = _c.SP + 24U;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityMermanExplosion_no3(CpuContext _c, IMemory _m) {
		PSMemory _ms = (PSMemory)_m;
		_c.SP = _c.SP - 24U;
		_ms.WriteU32(_c.SP + 16U, _c.S0);
		_c.S0 = _c.A0;
		_ms.WriteU32(_c.SP + 20U, _c.RA);
		_c.V0 = _ms.ReadU16(_c.S0 + 44U);
		if (_c.V0 == 0) {
			_c.A0 = 0x80180000;
			_c.A0 = _c.A0 + 0xAC4;
			_c.RA = 0x801D5904;
			InitializeEntity_no3(_c, _m);
			// +48 indexes three tables: bytes at 0x80183B44 (as is), words at 0x80183B30 (times
			// four), and halfwords at 0x80183B48 (times two), which hold the lifetime.
			_c.V1 = _ms.ReadU16(_c.S0 + 48U);
			_c.V0 = 33467;
			_ms.WriteU16(_c.S0 + 22U, (ushort)_c.V0);
			_c.V0 = 2;
			_ms.WriteU16(_c.S0 + 84U, (ushort)_c.V0);
			_c.At = 0x80180000;
			_c.At = _c.At + _c.V1;
			_c.V0 = _ms.ReadU8(_c.At + 0x3B44);
			_c.V1 = _ms.ReadU16(_c.S0 + 48U);
			_c.V1 = _c.V1 << 2;
			_ms.WriteU16(_c.S0 + 86U, (ushort)_c.V0);
			_c.V0 = _ms.ReadU16(_c.S0 + 44U);
			_c.At = 0x80180000;
			_c.At = _c.At + _c.V1;
			_c.V1 = _ms.ReadU32(_c.At + 0x3B30);
			_c.V0 = _c.V0 + 1;
			_ms.WriteU16(_c.S0 + 44U, (ushort)_c.V0);
			_ms.WriteU32(_c.S0 + 12U, _c.V1);
		} else {
			_c.V0 = _ms.ReadU16(_c.S0 + 82U);
			_c.A0 = _ms.ReadU32(_c.S0 + 12U);
			_c.V0 = _c.V0 + 1;
			_ms.WriteU16(_c.S0 + 82U, (ushort)_c.V0);
			_c.V0 = _ms.ReadU32(_c.S0 + 4U);
			_c.V1 = _ms.ReadU16(_c.S0 + 82U);
			// +12 is added to +4 on every call. +86 advances only on even counts of +82, that is
			// every second call.
			_c.V0 = _c.V0 + _c.A0;
			_c.V1 = _c.V1 & 1;
			if (_c.V1 != 0) {
				_ms.WriteU32(_c.S0 + 4U, _c.V0);
			} else {
				_ms.WriteU32(_c.S0 + 4U, _c.V0);
				_c.V0 = _ms.ReadU16(_c.S0 + 86U);
				_c.V0 = _c.V0 + 1;
				_ms.WriteU16(_c.S0 + 86U, (ushort)_c.V0);
			}
			_c.V0 = _ms.ReadU16(_c.S0 + 48U);
			_c.V1 = (uint)(short)_ms.ReadU16(_c.S0 + 82U);
			_c.V0 = _c.V0 << 1;
			_c.At = 0x80180000;
			_c.At = _c.At + _c.V0;
			_c.V0 = _ms.ReadU16(_c.At + 0x3B48);
			// The compare is signed. A limit of 20 destroys the entity on the call where +82
			// reaches 21.
			_c.V0 = unchecked((int)(_c.V0)) < unchecked((int)(_c.V1)) ? 1U : 0U;
			if (_c.V0 != 0) {
				_c.A0 = _c.S0;
				_c.RA = 0x801D59BC;
				DestroyEntity_no3(_c, _m);
			}
		}
		_c.RA = _ms.ReadU32(_c.SP + 20U);
		_c.S0 = _ms.ReadU32(_c.SP + 16U);
		_c.SP = _c.SP + 24U;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BoneScimitarAttackCheck_no3(CpuContext _c, IMemory _m) {
		PSMemory _ms = (PSMemory)_m;
		_c.SP = _c.SP - 24U;
		_c.A0 = 0x80180000;
		_c.A0 = _c.A0 + 0x3C30;
		_ms.WriteU32(_c.SP + 20U, _c.RA);
		_ms.WriteU32(_c.SP + 16U, _c.S0);
		_c.RA = 0x801D59E8;
		UnkCollisionFunc2_no3(_c, _m);
		_c.A0 = 0x80180000;
		_c.A0 = _c.A0 + 0x3C38;
		// S0 keeps the first result because the second call overwrites V0.
		_c.S0 = _c.V0;
		_c.A1 = 3;
		_c.RA = 0x801D59FC;
		UnkCollisionFunc_no3(_c, _m);
		_c.V1 = _c.V0;
		_c.V0 = 0x80;
		bool collided = _c.S0 == _c.V0;
		_c.V0 = _c.V1 & 2;
		// Step 5 takes priority: a 0x80 from UnkCollisionFunc2 or bit 1 from UnkCollisionFunc
		// selects it before any other check.
		if (collided || _c.V0 != 0) {
			_c.A0 = 5;
			_c.RA = 0x801D5A1C;
			SetStep_no3(_c, _m);
		} else {
			_c.V1 = 0x80070000;
			_c.V1 = _ms.ReadU32(_c.V1 - 0x3C48);
			_c.V0 = _ms.ReadU8(_c.V1 + 0x7C);
			// The byte at +0x7C of the structure addressed by the word at 0x8006C3B8 counts down.
			// While it is nonzero it only decrements, so step 4 is considered only once it reaches
			// zero.
			if (_c.V0 == 0) {
				_c.RA = 0x801D5A48;
				Dispatcher.Call(_c, _m, 0x801C4F64);
				_c.V0 = unchecked((int)(_c.V0)) < 0x40 ? 1U : 0U;
				// Step 4 needs a signed result below 0x40, and bit 0 of the next call's result
				// must differ from that structure's halfword at +0x14.
				if (_c.V0 != 0) {
					_c.V0 = 0x80070000;
					_c.V0 = _ms.ReadU32(_c.V0 - 0x3C48);
					_c.S0 = _ms.ReadU16(_c.V0 + 0x14);
					_c.RA = 0x801D5A6C;
					Dispatcher.Call(_c, _m, 0x801C4FD4);
					_c.V0 = _c.V0 & 1;
					if (_c.S0 != _c.V0) {
						_c.A0 = 4;
						_c.RA = 0x801D5A80;
						SetStep_no3(_c, _m);
					}
				}
			} else {
				_c.V0 = _ms.ReadU8(_c.V1 + 0x7C);
				_c.V0 = _c.V0 - 1;
				_ms.WriteU8(_c.V1 + 0x7C, (byte)_c.V0);
			}
		}
		_c.RA = _ms.ReadU32(_c.SP + 20U);
		_c.S0 = _ms.ReadU32(_c.SP + 16U);
		_c.SP = _c.SP + 24U;
	}

#if false // Left out of the build (see README): needs EntityBoneScimitar_no3, itself left out
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityBoneScimitar_no3(CpuContext _c, IMemory _m) {
		RandoPatch.EntityBoneScimitar_no3(_c, _m);
	}
#endif

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityBoneScimitarParts_no3(CpuContext _c, IMemory _m) {
		PSMemory _ms = (PSMemory)_m;
		_c.SP = _c.SP - 24U;
		_ms.WriteU32(_c.SP + 16U, _c.S0);
		_c.S0 = _c.A0;
		_ms.WriteU32(_c.SP + 20U, _c.RA);
		_c.V0 = _ms.ReadU16(_c.S0 + 44U);
		if (_c.V0 != 0) {
			_c.V0 = _ms.ReadU8(_c.S0 + 136U);
			_c.V0 = _c.V0 - 1;
			_ms.WriteU8(_c.S0 + 136U, (byte)_c.V0);
			_c.V0 = _c.V0 & 0xFF;
			// On reaching zero, +44 and +48 are cleared, so a further call runs the init branch
			// again. A count already at 0 wraps to 255 instead of ending.
			if (_c.V0 == 0) {
				_c.V0 = 2;
				_ms.WriteU16(_c.S0 + 38U, (ushort)_c.V0);
				_c.V0 = 0x801C0000;
				_c.V0 = _c.V0 + 0x6EF8;
				_ms.WriteU32(_c.S0 + 40U, _c.V0);
				_ms.WriteU16(_c.S0 + 48U, (ushort)0);
				_ms.WriteU16(_c.S0 + 44U, (ushort)0);
			} else {
				_c.V0 = 2;
				_c.V0 = _ms.ReadU16(_c.S0 + 48U);
				_c.V1 = _ms.ReadU16(_c.S0 + 30U);
				_c.V0 = _c.V0 << 1;
				_c.At = 0x80180000;
				_c.At = _c.At + _c.V0;
				// Every call adds a halfword from 0x80183BA8, indexed by +48 times two, to +30
				// before falling and moving.
				_c.V0 = _ms.ReadU16(_c.At + 0x3BA8);
				_c.V1 = _c.V1 + _c.V0;
				_ms.WriteU16(_c.S0 + 30U, (ushort)_c.V1);
				_c.RA = 0x801D61C0;
				FallEntity_no3(_c, _m);
				_c.RA = 0x801D61C8;
				MoveEntity_no3(_c, _m);
			}
		} else {
			_c.A0 = 0x80180000;
			_c.A0 = _c.A0 + 0xB84;
			_c.RA = 0x801D61FC;
			InitializeEntity_no3(_c, _m);
			_c.V0 = 4;
			_ms.WriteU8(_c.S0 + 25U, (byte)_c.V0);
			// ReadU8 takes only the low byte of +48, so +48 = 0x0203 gives +86 = 0x13.
			_c.V0 = _ms.ReadU8(_c.S0 + 48U);
			_c.V1 = _ms.ReadU16(_c.S0 + 20U);
			_c.V0 = _c.V0 + 0x10;
			if (_c.V1 == 0) {
				_ms.WriteU16(_c.S0 + 86U, (ushort)_c.V0);
			} else {
				_ms.WriteU16(_c.S0 + 86U, (ushort)_c.V0);
				_c.V0 = _ms.ReadU32(_c.S0 + 8U);
				_c.V0 = 0 - _c.V0;
				_ms.WriteU32(_c.S0 + 8U, _c.V0);
			}
			_c.V0 = _ms.ReadU16(_c.S0 + 48U);
			_c.V0 = _c.V0 & 0xF00;
			if (_c.V0 != 0) {
				_c.V0 = _ms.ReadU16(_c.S0 + 48U);
				_c.V1 = _ms.ReadU16(_c.S0 + 22U);
				// The shift keeps bits 8-15 of +48, so with 0x0203, +22 gains 2.
				_c.V0 = _c.V0 >> 8;
				_c.V1 = _c.V1 + _c.V0;
				_ms.WriteU16(_c.S0 + 22U, (ushort)_c.V1);
			}
		}
		_c.RA = _ms.ReadU32(_c.SP + 20U);
		_c.S0 = _ms.ReadU32(_c.SP + 16U);
		_c.SP = _c.SP + 24U;
	}
}
