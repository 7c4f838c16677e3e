/*
 * Defines small immutable generic value holders with field-by-field equality, plus an attribute
 * that accepts a string and discards it. Each holder takes all its values in the constructor,
 * keeps them in readonly fields hidden from the debugger, and exposes them through read-only
 * properties. Equals, GetHashCode and ToString each walk the fields in declaration order. Two
 * holders of the same closed generic type compare equal when every field does, and equal holders
 * always hash alike, so the holders can serve as dictionary or set keys.
 */
using System;

namespace ApiClient {
	/// <summary>
	/// Stores nothing: the constructor's string is accepted and dropped, so applying the attribute
	/// records only its presence on the target.
	/// </summary>
	class AssemblyInfoAttribute : Attribute
	{
		public AssemblyInfoAttribute(string str) { }
	}

    sealed class AssemblyTypeKey<TAssembly, TType>
    {
        /// <summary>
        /// Debugger displays hide the backing fields so each value shows once, through its
        /// property.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TAssembly _assembly;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TType _type;

        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public AssemblyTypeKey(TAssembly assembly, TType type)
        {
            _assembly = assembly;
            _type = type;
        }

        public TAssembly assembly
        => _assembly;

        public TType Type
        => _type;

        /// <summary>
        /// Returns false for null or any other type, including another instantiation of this
        /// generic; otherwise compares each field with its type's default comparer and stops at the
        /// first mismatch.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public override bool Equals(object value)
        {
            if (value is AssemblyTypeKey<TAssembly, TType> anony)
                if (global::System.Collections.Generic.EqualityComparer<TAssembly>.Default.Equals( _assembly, anony._assembly ))
                    if (global::System.Collections.Generic.EqualityComparer<TType>.Default.Equals( _type, anony._type ))
                        return true;
            return false;
        }

        /// <summary>
        /// Starts from a fixed per-class seed and, for each field in order, multiplies by
        /// -1521134295 and adds that field's hash, wrapping on overflow instead of throwing. For
        /// example, a running value of 1 and a field hash of 5 give -1521134290. A null field adds
        /// 0 through the default comparer.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public override int GetHashCode()
        => unchecked( ((((1500906957 * -1521134295 + global::System.Collections.Generic.EqualityComparer<TAssembly>.Default.GetHashCode(_assembly))) * -1521134295 + global::System.Collections.Generic.EqualityComparer<TType>.Default.GetHashCode(_type))) );

        /// <summary>
        /// Formats as { assembly = X, type = Y }: the doubled braces produce literal braces, and a
        /// null field prints as empty text.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public override string ToString()
        => $"{{ assembly = {_assembly}, type = {_type} }}";
    }

    /// <summary>
    /// Same pattern with three fields; equality needs all three to match, checked persistent first,
    /// then login name, then password hash.
    /// </summary>
    sealed class LoginCredentials<TPersistent, TLoginName, TPasswordHash>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TPersistent _persistent;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TLoginName _loginName;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TPasswordHash _passwordHash;

        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public LoginCredentials(TPersistent persistent, TLoginName loginName, TPasswordHash passwordHash)
        {
            _persistent = persistent;
            _loginName = loginName;
            _passwordHash = passwordHash;
        }

        public TPersistent persistent
        => _persistent;

        public TLoginName login_name
        => _loginName;

        public TPasswordHash password_hash
        => _passwordHash;

        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public override bool Equals(object value)
        {
            if (value is LoginCredentials<TPersistent, TLoginName, TPasswordHash> anony)
                if (global::System.Collections.Generic.EqualityComparer<TPersistent>.Default.Equals( _persistent, anony._persistent ))
                    if (global::System.Collections.Generic.EqualityComparer<TLoginName>.Default.Equals( _loginName, anony._loginName ))
                        if (global::System.Collections.Generic.EqualityComparer<TPasswordHash>.Default.Equals( _passwordHash, anony._passwordHash ))
                            return true;
            return false;
        }

        /// <summary>
        /// Chains the multiply-and-add step three times, so swapping the values of two fields of
        /// the same type generally changes the hash even though equality is checked field by field.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public override int GetHashCode()
        => unchecked( ((((-1453406338 * -1521134295 + global::System.Collections.Generic.EqualityComparer<TPersistent>.Default.GetHashCode(_persistent)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<TLoginName>.Default.GetHashCode(_loginName)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<TPasswordHash>.Default.GetHashCode(_passwordHash))) );

        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public override string ToString()
        => $"{{ persistent = {_persistent}, login_name = {_loginName}, password_hash = {_passwordHash} }}";
    }

    /// <summary>
    /// Single-field holder: Equals reduces to the default comparer's verdict on app_id, and
    /// ToString gives { app_id = X }.
    /// </summary>
    sealed class AppIdentity<TAppId>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TAppId _appId;

        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public AppIdentity(TAppId appId)
        {
            _appId = appId;
        }

        public TAppId app_id
        => _appId;

        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public override bool Equals(object value)
        {
            if (value is AppIdentity<TAppId> anony)
                return global::System.Collections.Generic.EqualityComparer<TAppId>.Default.Equals( _appId, anony._appId );
            return false;
        }

        /// <summary>
        /// With one field the hash is the seed times -1521134295 plus the field's hash, so
        /// instances with equal app_id values always hash alike.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public override int GetHashCode()
        => unchecked( (1131232546 * -1521134295 + global::System.Collections.Generic.EqualityComparer<TAppId>.Default.GetHashCode(_appId)) );

        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public override string ToString()
        => $"{{ app_id = {_appId} }}";
    }

    /// <summary>
    /// Three-field holder whose fields are compared, hashed and printed in the order
    /// auth_provider_code, authn_token, persistent.
    /// </summary>
    sealed class AuthTokenInfo<TAuthProviderCode, TAuthnToken, TPersistent>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TAuthProviderCode _authProviderCode;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TAuthnToken _authnToken;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TPersistent _persistent;

        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public AuthTokenInfo(TAuthProviderCode authProviderCode, TAuthnToken authnToken, TPersistent persistent)
        {
            _authProviderCode = authProviderCode;
            _authnToken = authnToken;
            _persistent = persistent;
        }

        public TAuthProviderCode auth_provider_code
        => _authProviderCode;

        public TAuthnToken authn_token
        => _authnToken;

        public TPersistent persistent
        => _persistent;

        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public override bool Equals(object value)
        {
            if (value is AuthTokenInfo<TAuthProviderCode, TAuthnToken, TPersistent> anony)
                if (global::System.Collections.Generic.EqualityComparer<TAuthProviderCode>.Default.Equals( _authProviderCode, anony._authProviderCode ))
                    if (global::System.Collections.Generic.EqualityComparer<TAuthnToken>.Default.Equals( _authnToken, anony._authnToken ))
                        if (global::System.Collections.Generic.EqualityComparer<TPersistent>.Default.Equals( _persistent, anony._persistent ))
                            return true;
            return false;
        }

        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public override int GetHashCode()
        => unchecked( ((((-2034212958 * -1521134295 + global::System.Collections.Generic.EqualityComparer<TAuthProviderCode>.Default.GetHashCode(_authProviderCode)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<TAuthnToken>.Default.GetHashCode(_authnToken)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<TPersistent>.Default.GetHashCode(_persistent))) );

        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        public override string ToString()
        => $"{{ auth_provider_code = {_authProviderCode}, authn_token = {_authnToken}, persistent = {_persistent} }}";
    }
}
