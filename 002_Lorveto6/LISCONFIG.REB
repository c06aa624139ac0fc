LISConnectionstring	GjSRAG+xTbrPb2OZ93T4J+/zapCxtGA08JD/oaHrxO3/Lxk7NLsfqfa/OXJuw4yHpIRpmA3LYOB79rho8fovzQ==
LISConnectionstring_out	GjSRAG+xTbrPb2OZ93T4J+/zapCxtGA08JD/oaHrxO3/Lxk7NLsfqfa/OXJuw4yHmUjIQjLG5j1oRqSmbsXf/Q==
